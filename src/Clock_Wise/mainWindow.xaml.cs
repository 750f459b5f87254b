/*
 * Runs a small clock window that records work-day check-ins and check-outs in a shared month
 * object, m, and shows the time, date, weekday and daily and monthly totals. One half-second
 * dispatcher timer drives it. Each tick calls updateTime, and a tick counter steps through a
 * startup logo animation, shows the clock labels at tick 13 and enables locking, resizing and
 * dragging at tick 14. Session unlocks, menu commands and a date change inside updateTime call
 * checkInNow or checkOutNow, which replace or update m. Saved settings hold the position and size,
 * and windowLimit clamps the window to the work area while remembering the position to return to.
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Threading;

namespace Clock_Wise
{
    public partial class main : Window
    {
        /// <summary>
        /// Wraps the user32 LockWorkStation call so the checkout-and-lock menu command can lock the
        /// session.
        /// </summary>
        class lockNow
        {
            [DllImport("user32.dll")]
            internal static extern void LockWorkStation();
        }

        /// <summary>
        /// Set in the constructor from the executing assembly's file version, as major.minor.build.
        /// </summary>
        public static string ver;
        /// <summary>
        /// Named after the app domain's friendly name and released in Window_Closing.
        /// </summary>
        static Mutex mutex;
        Properties.Settings set = Properties.Settings.Default;
        /// <summary>
        /// Last time text drawn. Clearing it makes the next updateTime redraw every label and
        /// recompute totals, because a formatted time never matches an empty string.
        /// </summary>
        string lastTimeString = "";
        /// <summary>
        /// Time of the previous tick. updateTime compares its date with now to detect a day change,
        /// and it checks out at this earlier moment.
        /// </summary>
        DateTime lastDateTime = DateTime.Now;
        month m;
        DispatcherTimer timerLogo, timerDrag;
        Storyboard storyboard;
        SolidColorBrush borderDragColor = Brushes.OrangeRed;
        public static char sepDate = DateTimeFormatInfo.InvariantInfo.DateSeparator[0];
        /// <summary>
        /// Counts timerLogo ticks since startup or the last check-in on unlock. Its value picks the
        /// logo step, and its parity drives the colon blink.
        /// </summary>
        int tick = 0;
        /// <summary>
        /// The remembered position, loaded from settings or set by a drag. It is kept apart from
        /// Left and Top so windowRelocate can move the window back after a temporary clamp.
        /// </summary>
        double origLeft;
        double origTop;
        bool colonBlink = false;
        /// <summary>
        /// dragEnable blocks DragMove until tick 14. dragging stops updateTime from re-clamping
        /// while the button is held.
        /// </summary>
        bool dragEnable = false;
        bool dragging = false;
        System.Windows.Forms.NotifyIcon notifyIcon;

        public main()
        {
            // A second process finds the named mutex already held, so WaitOne with a zero timeout
            // fails and the process exits before any window is built. In the first process the
            // constructor already grants ownership, so WaitOne succeeds.
            mutex = new Mutex(true, AppDomain.CurrentDomain.FriendlyName);
            if (!mutex.WaitOne(TimeSpan.Zero, true)) { Environment.Exit(9); }

            InitializeComponent();
            notifyIconInit();
            SystemEvents.SessionSwitch += new SessionSwitchEventHandler(lockDetect);

            Assembly assembly = Assembly.GetExecutingAssembly();
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(assembly.Location);
            ver = "version " + fvi.FileMajorPart + "." + fvi.FileMinorPart + "." + fvi.FileBuildPart;

            ShowInTaskbar = false;
            // A saved Y of -1 means no position was saved, so the window starts centred. Otherwise
            // the live position and the remembered origLeft and origTop both take the saved
            // values.
            if (set.mainWindowY == -1) { WindowStartupLocation = WindowStartupLocation.CenterScreen; }
            else { Left = origLeft = set.mainWindowX; Top = origTop = set.mainWindowY; }
            setOnTop();
            // Clamps a restored position in case the work area is now smaller than when the
            // position was saved.
            windowLimit(false);

            checkInNow();

            // Both items stay disabled until tick 14. menuResize also checks menuLockItem, so
            // resizing waits on the same step.
            menuLockItem.IsEnabled = false;
            menuResizeItem.IsEnabled = false;
            timerLogo = new DispatcherTimer();
            timerLogo.Tick += new EventHandler(timerLogoTick);
            // With 500 ms ticks, tick n fires at (n+1)×0.5 s. Tick 10 comes at 5.5 s, tick 13 at 7
            // s and tick 14 at 7.5 s.
            timerLogo.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timerLogo.Start();
            imageRotatePrepare(0, 360, 10);
            imageRotateStart();
        }

        /// <summary>
        /// Installs a fresh RotateTransform because the property path animates
        /// RotateTransform.Angle. Resources.Clear empties all window resources before the
        /// storyboard is stored under the key imageRotateStart reads.
        /// </summary>
        void imageRotatePrepare(double start, double end, int duration)
        {
            cImageClock.RenderTransform = new RotateTransform(0);
            DoubleAnimation da1 = new DoubleAnimation(start, end, TimeSpan.FromSeconds(duration));
            storyboard = new Storyboard();
            Storyboard.SetTarget(da1, cImageClock);
            Storyboard.SetTargetProperty(da1, new PropertyPath("(UIElement.RenderTransform).(RotateTransform.Angle)"));
            storyboard.Children.Add(da1);
            Resources.Clear();
            Resources.Add("Storyboard", storyboard);
        }

        /// <summary>
        /// Calling Stop before Begin restarts the spin from the start angle, for example after an
        /// unlock.
        /// </summary>
        void imageRotateStart()
        {
            ((Storyboard)Resources["Storyboard"]).Stop();
            ((Storyboard)Resources["Storyboard"]).Begin();
        }

        /// <summary>
        /// A new BeginAnimation on the same control replaces any opacity animation still running
        /// there.
        /// </summary>
        void controlFade(Control ctrl, double start, double end, double duration)
        {
            DoubleAnimation da1 = new DoubleAnimation(start, end, TimeSpan.FromSeconds(duration));
            ctrl.BeginAnimation(Label.OpacityProperty, da1);
        }

        /// <summary>
        /// Rebuilds m for the current year and month with the configured go-home time, then calls
        /// checkIn. A true result plays the check-in sound and is returned so lockDetect knows to
        /// replay the intro.
        /// </summary>
        private bool checkInNow()
        {
            m = new month(DateTime.Now.Year, DateTime.Now.Month, set.cGoHomeTimeHours, set.cGoHomeTimeMinutes);
            if (m.checkIn()) { gui.playFile(set.cCheckInBox, set.cCheckInDir, set.cCheckInFile, false); return true; }
            else { return false; }
        }
        /// <summary>
        /// Records the checkout on the existing m at the current time, so m must already exist. The
        /// constructor's checkInNow call ensures that.
        /// </summary>
        private void checkOutNow()
        {
            m.checkOut(DateTime.Now);
            gui.playFile(set.cCheckOutBox, set.cCheckOutDir, set.cCheckOutFile, true);
        }

        /// <summary>
        /// Only unlock events matter, and only when a check-in happens. The window then goes back
        /// to its intro state: dragging off, tall height, logo spinning, tick at 0 and timerLogo
        /// restarted after menuCheckoutLock stopped it. Resetting lastDateTime means a lock that
        /// spans midnight does not trigger updateTime's day-change checkout.
        /// </summary>
        private void lockDetect(object sender, SessionSwitchEventArgs e)
        {
            if (e.Reason == SessionSwitchReason.SessionUnlock) { if (checkInNow()) 
            {
                dragEnable = false;
                setWindowSize(true);
                imageRotateStart();
                lastDateTime = DateTime.Now;
                tick = 0;
                timerLogo.Start();
            } }
        }

        /// <summary>
        /// Stops the timer first so no tick redraws the labels after checkout. The zero-length
        /// animations set both images fully opaque at once, and the clock labels are hidden. The
        /// lock and resize commands stay off until the next replayed intro reaches tick 14.
        /// </summary>
        private void menuCheckoutLock(object sender, RoutedEventArgs e)
        {
            menuLockItem.IsEnabled = false;
            timerLogo.Stop();
            checkOutNow();
            lockNow.LockWorkStation();
            DoubleAnimation da1 = new DoubleAnimation(0, 1, TimeSpan.FromSeconds(0));
            cImageClock.BeginAnimation(Image.OpacityProperty, da1);
            cImageHat.BeginAnimation(Image.OpacityProperty, da1);
            cDate.Visibility = Visibility.Hidden;
            cHours.Visibility = Visibility.Hidden;
            cColon.Visibility = Visibility.Hidden;
            cMinutes.Visibility = Visibility.Hidden;
            cDaily.Visibility = Visibility.Hidden;
            cDow.Visibility = Visibility.Hidden;
            cMonthly.Visibility = Visibility.Hidden;
            colonBlink = false;
        }

        private void menuCheckoutShutDown(object sender, RoutedEventArgs e)
        {
            checkOutNow();
            // Runs an immediate shutdown with no console window, after the checkout has been
            // recorded.
            ProcessStartInfo psi = new ProcessStartInfo("shutdown", "/s /t 0");
            psi.CreateNoWindow = true;
            psi.UseShellExecute = false;
            Process.Start(psi);
            Close();
        }

        private void menuCheckout(object sender, RoutedEventArgs e)
        {
            checkOutNow();
            Close();
        }

        private void menuClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Restores the saved topmost setting after a dialog. It also clears lastTimeString so the
        /// next tick redraws with any data or settings the dialog changed.
        /// </summary>
        private void afterExtWindow()
        {
            setOnTop();
            lastTimeString = "";
        }

        private void menuReport(object sender, RoutedEventArgs e)
        {
            setOnTop(false);
            report win = new report(m);
            win.ShowDialog();
            // The report dialog gets m and hands back its current month, which replaces m.
            m = win.current;
            afterExtWindow();
        }

        private void menuSettings(object sender, RoutedEventArgs e)
        {
            setOnTop(false);
            settings win = new settings();
            win.ShowDialog();
            // Rebuilds m so a changed go-home time takes effect. No check-in is made here.
            m = new month(DateTime.Now.Year, DateTime.Now.Month, set.cGoHomeTimeHours, set.cGoHomeTimeMinutes);
            afterExtWindow();
        }

        private void menuCal(object sender, RoutedEventArgs e)
        {
            setOnTop(false);
            calendar win = new calendar();
            win.ShowDialog();
            afterExtWindow();
        }

        /// <summary>
        /// Heights are 47 or 29. windowLimit runs afterwards because a taller window lowers the
        /// largest allowed Top.
        /// </summary>
        private void setWindowSize(bool big)
        {
            if (big) { Height = 47; } else { Height = 29; }
            windowLimit(false);
        }

        /// <summary>
        /// Applies the mainWindowBig setting to both the visibility of the three total and weekday
        /// labels and the window height.
        /// </summary>
        private void setWindowSize()
        {
            if (set.mainWindowBig)
            {
                cMonthly.Visibility = Visibility.Visible;
                cDaily.Visibility = Visibility.Visible;
                cDow.Visibility = Visibility.Visible;
            }
            else
            {
                cMonthly.Visibility = Visibility.Hidden;
                cDaily.Visibility = Visibility.Hidden;
                cDow.Visibility = Visibility.Hidden;
            }
            setWindowSize(set.mainWindowBig);
        }

        private void menuResize(object sender, RoutedEventArgs e)
        {
            // Ignored until the intro has enabled menuLockItem. It then flips the size setting,
            // applies it and saves it.
            if (menuLockItem.IsEnabled)
            {
                set.mainWindowBig = !set.mainWindowBig;
                setWindowSize();
                set.Save();
            }
        }

        private void menuHelp(object sender, RoutedEventArgs e)
        {
            setOnTop(false);
            help win = new help();
            win.ShowDialog();
            afterExtWindow();
        }

        /// <summary>
        /// Null uses the saved preference. Dialogs pass false while they are open, and
        /// afterExtWindow passes nothing to restore the preference.
        /// </summary>
        private void setOnTop(bool? onState = null)
        {
            bool onTop = set.mainWindowOnTop;
            if (onState != null) { onTop = (bool)onState; }
            if (onTop) { Topmost = true; } else { Topmost = false; }
        }

        /// <summary>
        /// The Hide item calls Window_MouseDoubleClick with null event arguments, which that
        /// handler never reads.
        /// </summary>
        private void notifyIconInit()
        {
            notifyIcon = new System.Windows.Forms.NotifyIcon();
            notifyIcon.Text = "Clock-Wise";
            notifyIcon.Icon = new System.Drawing.Icon("clock-wise.ico");
            notifyIcon.DoubleClick += new System.EventHandler(notify_DoubleClick);
            notifyIcon.ContextMenu = new System.Windows.Forms.ContextMenu(new System.Windows.Forms.MenuItem[]   { 
                new System.Windows.Forms.MenuItem("Show", new EventHandler(notify_DoubleClick)),
                new System.Windows.Forms.MenuItem("Hide", new EventHandler((s, a) => Window_MouseDoubleClick(s, null))),
                new System.Windows.Forms.MenuItem("-"),                                                
                new System.Windows.Forms.MenuItem("Close", new EventHandler(notify_DoubleClick))
            });
        }

        /// <summary>
        /// Sends the window to the tray: it is minimised with a taskbar entry, and the tray icon
        /// becomes visible.
        /// </summary>
        private void Window_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ShowInTaskbar = true;
            WindowState = WindowState.Minimized;
            if (notifyIcon != null) { notifyIcon.Visible = true; }
        }

        /// <summary>
        /// Reverses Window_MouseDoubleClick: the window is restored and the taskbar entry and tray
        /// icon are hidden.
        /// </summary>
        private void notify_DoubleClick(Object sender, EventArgs e)
        {
            WindowState = WindowState.Normal;
            ShowInTaskbar = false;
            if (notifyIcon != null) { notifyIcon.Visible = false; }
        }
        
        private void Window_StateChanged(object sender, EventArgs e)
        {
            if (WindowState == WindowState.Normal) { ShowInTaskbar = false; }
            else { ShowInTaskbar = true; }
        }

        /// <summary>
        /// Disposing the tray icon removes it from the notification area before the mutex is
        /// released.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (notifyIcon != null) { notifyIcon.Dispose(); }
            mutex.ReleaseMutex();
        }

        /// <summary>
        /// X and Y are the largest Left and Top that fit the work area. For a 1920×1040 area and a
        /// 200×47 window, they are 1720 and 993. After a drag, all four edges are clamped and the
        /// clamped spot becomes the remembered one. Otherwise only the right and bottom edges are
        /// clamped, the remembered spot is kept, and windowRelocate may move the window back toward
        /// it.
        /// </summary>
        private void windowLimit(bool dragged)
        {
            double X = SystemParameters.WorkArea.Width - this.Width;
            double Y = SystemParameters.WorkArea.Height - this.Height;
            if (dragged)
            {
                if (Left < 0) { Left = origLeft = 0; }
                if (Top < 0) { Top = origTop = 0; }
                if (Left > X) { Left = origLeft = X; }
                if (Top > Y) { Top = origTop = Y; }
            }
            else
            {
                if (Left > X) { Left = X; }
                if (Top > Y) { Top = Y; }
                windowRelocate(true, Left, origLeft, X);
                windowRelocate(false, Top, origTop, Y);
            }
        }

        private void windowRelocate(bool isLeft, double current, double orig, double max)
        {
            // This moves the window back toward its remembered spot once the work area grows
            // again. It acts only when the window sits more than 10 px short of that spot and more
            // than 10 px of room has opened. Example: orig 1800, current 1200 after clamping, max
            // now 1790. Both gaps exceed 10, so Left becomes 1790; were max 2500, Left would go back
            // to 1800.
            if ((orig - current) > 10 && (max - current) > 10) { if (isLeft) { Left = Math.Min(orig, max); } else { Top = Math.Min(orig, max); } }
        }

        /// <summary>
        /// The drag starts only if the button is still down when the half-second timer fires. A
        /// click or double-click therefore never moves the window, while dragging already pauses
        /// re-clamping.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            timerDrag = new DispatcherTimer();
            timerDrag.Tick += new EventHandler(timerDragTick);
            timerDrag.Interval = new TimeSpan(0, 0, 0, 0, 500);
            timerDrag.Start();
            dragging = true;
        }

        /// <summary>
        /// Stopping first makes the timer fire once. The drag colour set here is how
        /// Window_MouseLeftButtonUp knows a drag took place. DragMove returns once the button is
        /// released.
        /// </summary>
        private void timerDragTick(object sender, EventArgs e)
        {
            timerDrag.Stop();
            if (dragEnable && Mouse.LeftButton == MouseButtonState.Pressed) { border.BorderBrush = borderDragColor; DragMove(); }
        }

        private void Window_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (timerDrag != null) { timerDrag.Stop(); }
            dragging = false;
            // Compares references against the single stored borderDragColor brush that
            // timerDragTick assigned. origLeft and origTop are set before windowLimit(true), which
            // overwrites them only when the new spot is clamped.
            if (border.BorderBrush == borderDragColor)
            {
                border.BorderBrush =  (SolidColorBrush)(new BrushConverter().ConvertFrom("#FF5085D3"));
                origLeft = Left;
                origTop = Top;
                windowLimit(true);
                set.mainWindowX = Left;
                set.mainWindowY = Top;
                set.Save();
            }
        }

        void updateTime()
        {
            // Runs on every tick, but it only redraws when the hour-and-minute text changes, which
            // is about once a minute.
            if (!dragging) { windowLimit(false); }
            if (colonBlink) { if (tick % 2 == 0) { cColon.Visibility = Visibility.Visible; } else { cColon.Visibility = Visibility.Hidden; } }
            DateTime now = DateTime.Now;
            // On a date change, the old day is checked out at the previous tick's time, a new day
            // is checked in and a redraw is forced.
            if (now.Date != lastDateTime.Date) { m.checkOut(lastDateTime); checkInNow(); lastTimeString = ""; }
            lastDateTime = now;
            string timeFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;
            // For the 12-hour setting, the culture's 24-hour 'H' specifier is replaced with 'h', and an
            // AM/PM marker is added where the pattern has none. For the 24-hour setting, 'h' becomes
            // 'H' and the marker is dropped.
            if (set.mainWindowTimeFormat == 12) { timeFormat = timeFormat.Replace('H', 'h'); if (!timeFormat.Contains("t")) { timeFormat += " tt"; } }
            else { timeFormat = timeFormat.Replace('h', 'H').Replace("t", "").Trim(); }
            // The clock is split at ':' below, so a culture's own separator, such as '.', is
            // written as a literal ':'.
            timeFormat = timeFormat.Replace(CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator, "':'");
            string timeString = gui.no0(now.ToString(timeFormat));
            if (timeString != lastTimeString)
            {
                m.calcTotals();
                cDate.Content = gui.no0(now.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern));
                // The text is split at the first month.sepTime. cHours gets the part before it,
                // and cMinutes gets the rest, including any AM/PM marker. With ':' as the
                // separator, "1:05 PM" gives "1" and "05 PM".
                cHours.Content = timeString.Substring(0, timeString.IndexOf(month.sepTime));
                cMinutes.Content = timeString.Remove(0, timeString.IndexOf(month.sepTime) + 1);
                cDow.Content = gui.dow(now, 2);
                // A setting of 0 selects the relative total, and any other value the absolute one.
                // The daily label below follows the same rule.
                if (set.cTotalDisplayMonth == 0)
                { cMonthly.Content = m.dataTotalMonthRel; }
                else
                { cMonthly.Content = m.dataTotalMonthAbs; }
                if (set.cTotalDisplayDay == 0)
                { cDaily.Content = m.dataTotalDayRel; }
                else
                { cDaily.Content = m.dataTotalDayAbs; }
                // An empty result disables the tooltip instead of showing a blank go-home time.
                string ghm = m.dataGoHome(now, timeFormat);
                if (ghm != "") { cGoHomeHover.ToolTip = "GH@ " + gui.no0(ghm); }
                ToolTipService.SetIsEnabled(cGoHomeHover, ghm != "");
                // Matches during the redraw in the lunch minute, so the sound plays once that
                // minute. A dialog closed within that minute clears lastTimeString and plays it
                // again.
                if (now.Hour == set.cLunchTimeHours && now.Minute == set.cLunchTimeMinutes) { gui.playFile(set.cLunchBox, set.cLunchDir, set.cLunchFile, false); }
                // Zero is the moment the day's total meets the go-home amount and plays the sound.
                // Zero or more turns the daily total green, and a negative result turns it
                // crimson.
                int ghmMinValue = (m.dataTotalDayAbsInt - m.hourMinute2minutes(set.cGoHomeTimeHours, set.cGoHomeTimeMinutes));
                if (ghmMinValue >= 0) 
                { 
                    if (ghmMinValue == 0) { gui.playFile(set.cGoHomeBox, set.cGoHomeDir, set.cGoHomeFile, false); }
                    cDaily.Foreground = Brushes.DarkGreen; 
                } 
                else 
                { 
                    cDaily.Foreground = Brushes.Crimson; 
                }
                lastTimeString = timeString;
            }
        }

        private void timerLogoTick(object sender, EventArgs e)
        {
            // updateTime runs before the switch, so the labels already hold content when tick 13
            // makes them visible.
            updateTime();
            switch (tick) 
            { 
                case 4  : controlFade(cLogoClock,  0, 1, 0.5); break;
                case 2  : controlFade(cLogoWise,   0, 1, 0.5); break;
                case 5  : controlFade(cLogoBy,     0, 1, 0.5); break;
                case 1  : controlFade(cLogoZalrator,   0, 1, 0.5); break;
                case 3  : controlFade(cLogoObtelor,  0, 1, 0.5); break;
                case 10 : controlFade(cLogoClock, 1, 0, 1.5);
                          controlFade(cLogoWise,  1, 0, 1.5);
                          controlFade(cLogoBy,    1, 0, 1.5);
                          controlFade(cLogoZalrator,  1, 0, 1.5);
                          controlFade(cLogoObtelor, 1, 0, 1.5);
                          DoubleAnimation da1 = new DoubleAnimation(1, 0, TimeSpan.FromSeconds(1.5));
                          cImageClock.BeginAnimation(Image.OpacityProperty, da1);
                          cImageHat.BeginAnimation(Image.OpacityProperty, da1);
                          break;
                case 13 : cDate.Visibility = Visibility.Visible;
                          cHours.Visibility = Visibility.Visible;
                          cColon.Visibility = Visibility.Visible;
                          cMinutes.Visibility = Visibility.Visible;
                          cDaily.Visibility = Visibility.Visible;
                          cDow.Visibility = Visibility.Visible;
                          cMonthly.Visibility = Visibility.Visible;
                          colonBlink = true;
                          setWindowSize();
                          break;
                case 14 : menuLockItem.IsEnabled = true;
                          menuResizeItem.IsEnabled = true;
                          dragEnable = true;
                          break;
            }
            // tick keeps counting after 14. Only the listed values trigger a step, and later ticks
            // serve only the colon blink's parity.
            tick++;
        }
    }
}
