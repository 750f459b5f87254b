#pragma warning disable 1591

namespace Clock_Wise.Properties {
    
    
    /// <summary>
    ///   The user's settings, saved per user by the application settings provider.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double mainWindowX {
            get {
                return ((double)(this["mainWindowX"]));
            }
            set {
                this["mainWindowX"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public double mainWindowY {
            get {
                return ((double)(this["mainWindowY"]));
            }
            set {
                this["mainWindowY"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool mainWindowBig {
            get {
                return ((bool)(this["mainWindowBig"]));
            }
            set {
                this["mainWindowBig"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool mainWindowOnTop {
            get {
                return ((bool)(this["mainWindowOnTop"]));
            }
            set {
                this["mainWindowOnTop"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool cCheckInBox {
            get {
                return ((bool)(this["cCheckInBox"]));
            }
            set {
                this["cCheckInBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool cCheckOutBox {
            get {
                return ((bool)(this["cCheckOutBox"]));
            }
            set {
                this["cCheckOutBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool cLunchBox {
            get {
                return ((bool)(this["cLunchBox"]));
            }
            set {
                this["cLunchBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool cGoHomeBox {
            get {
                return ((bool)(this["cGoHomeBox"]));
            }
            set {
                this["cGoHomeBox"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("24")]
        public int mainWindowTimeFormat {
            get {
                return ((int)(this["mainWindowTimeFormat"]));
            }
            set {
                this["mainWindowTimeFormat"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cTotalDisplayDay {
            get {
                return ((int)(this["cTotalDisplayDay"]));
            }
            set {
                this["cTotalDisplayDay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cTotalDisplayMonth {
            get {
                return ((int)(this["cTotalDisplayMonth"]));
            }
            set {
                this["cTotalDisplayMonth"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cCheckInOffset {
            get {
                return ((int)(this["cCheckInOffset"]));
            }
            set {
                this["cCheckInOffset"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cCheckOutOffset {
            get {
                return ((int)(this["cCheckOutOffset"]));
            }
            set {
                this["cCheckOutOffset"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int cLunchTimeHours {
            get {
                return ((int)(this["cLunchTimeHours"]));
            }
            set {
                this["cLunchTimeHours"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cLunchTimeMinutes {
            get {
                return ((int)(this["cLunchTimeMinutes"]));
            }
            set {
                this["cLunchTimeMinutes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("8")]
        public int cGoHomeTimeHours {
            get {
                return ((int)(this["cGoHomeTimeHours"]));
            }
            set {
                this["cGoHomeTimeHours"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cGoHomeTimeMinutes {
            get {
                return ((int)(this["cGoHomeTimeMinutes"]));
            }
            set {
                this["cGoHomeTimeMinutes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int cGoHomeTimeDOW1 {
            get {
                return ((int)(this["cGoHomeTimeDOW1"]));
            }
            set {
                this["cGoHomeTimeDOW1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int cGoHomeTimeDOW2 {
            get {
                return ((int)(this["cGoHomeTimeDOW2"]));
            }
            set {
                this["cGoHomeTimeDOW2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int cGoHomeTimeDOW3 {
            get {
                return ((int)(this["cGoHomeTimeDOW3"]));
            }
            set {
                this["cGoHomeTimeDOW3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cGoHomeTimeHours1 {
            get {
                return ((int)(this["cGoHomeTimeHours1"]));
            }
            set {
                this["cGoHomeTimeHours1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cGoHomeTimeHours2 {
            get {
                return ((int)(this["cGoHomeTimeHours2"]));
            }
            set {
                this["cGoHomeTimeHours2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cGoHomeTimeHours3 {
            get {
                return ((int)(this["cGoHomeTimeHours3"]));
            }
            set {
                this["cGoHomeTimeHours3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cGoHomeTimeMinutes1 {
            get {
                return ((int)(this["cGoHomeTimeMinutes1"]));
            }
            set {
                this["cGoHomeTimeMinutes1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cGoHomeTimeMinutes2 {
            get {
                return ((int)(this["cGoHomeTimeMinutes2"]));
            }
            set {
                this["cGoHomeTimeMinutes2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int cGoHomeTimeMinutes3 {
            get {
                return ((int)(this["cGoHomeTimeMinutes3"]));
            }
            set {
                this["cGoHomeTimeMinutes3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cCheckInFile {
            get {
                return ((string)(this["cCheckInFile"]));
            }
            set {
                this["cCheckInFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cCheckInDir {
            get {
                return ((string)(this["cCheckInDir"]));
            }
            set {
                this["cCheckInDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cCheckOutFile {
            get {
                return ((string)(this["cCheckOutFile"]));
            }
            set {
                this["cCheckOutFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cCheckOutDir {
            get {
                return ((string)(this["cCheckOutDir"]));
            }
            set {
                this["cCheckOutDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cLunchFile {
            get {
                return ((string)(this["cLunchFile"]));
            }
            set {
                this["cLunchFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cLunchDir {
            get {
                return ((string)(this["cLunchDir"]));
            }
            set {
                this["cLunchDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cGoHomeFile {
            get {
                return ((string)(this["cGoHomeFile"]));
            }
            set {
                this["cGoHomeFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string cGoHomeDir {
            get {
                return ((string)(this["cGoHomeDir"]));
            }
            set {
                this["cGoHomeDir"] = value;
            }
        }
    }
}
#pragma warning restore 1591
