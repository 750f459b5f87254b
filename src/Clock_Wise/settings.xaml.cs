/*
 * Settings window for the app: the constructor fills the combo boxes and copies every value from
 * Properties.Settings.Default into the controls, and okClick copies them back and saves. Four
 * alerts (check-in, check-out, lunch, go-home) each have an enable checkbox, a wave file chosen
 * through selectFile, and time or offset pickers. The checkbox handlers grey out each alert's
 * grids through setEnable. The three day-of-week combos refuse to share a day. OK starts disabled,
 * and the change handlers turn it on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Media;
using System.IO;
using System.Threading;
using System.Globalization;

namespace Clock_Wise
{
    public partial class settings : Window
    {
        /// <summary>
        /// Shared settings object; okClick writes every value to it and persists them with Save.
        /// </summary>
        Properties.Settings set = Properties.Settings.Default;

        public settings()
        {
            InitializeComponent();

            // Offsets are listed from "15" down to "1", so "---" ends up last, at index 15, and is
            // the default selection.
            for (int minutes = 15; minutes > 0; minutes--)
                cCheckInOffset.Items.Add(minutes.ToString());
            cCheckInOffset.Items.Add("---");
            cCheckInOffset.SelectedIndex = cCheckInOffset.Items.Count - 1;

            for (int minutes = 15; minutes > 0; minutes--)
                cCheckOutOffset.Items.Add(minutes.ToString());
            cCheckOutOffset.Items.Add("---");
            cCheckOutOffset.SelectedIndex = cCheckOutOffset.Items.Count - 1;

            cMainHoursFormat.Items.Add("12");
            cMainHoursFormat.Items.Add("24");

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            cGoHomeDOW1.Items.Add("---");
            cGoHomeDOW2.Items.Add("---");
            cGoHomeDOW3.Items.Add("---");
            // Days start at the culture's first day and wrap through % 7: with Monday (1), the
            // list runs Monday to Saturday and then (6+1)%7 = 0, Sunday. The text is the English
            // enum name plus "s", such as "Mondays", whatever the culture.
            DayOfWeek dow = culture.DateTimeFormat.FirstDayOfWeek;
            for (int i = 0; i < 7; i++)
            {
                cGoHomeDOW1.Items.Add(dow.ToString() + "s");
                cGoHomeDOW2.Items.Add(dow.ToString() + "s");
                cGoHomeDOW3.Items.Add(dow.ToString() + "s");
                dow = (DayOfWeek)(((int)dow + 1) % 7);
            }

            cCheckInBox.IsChecked = set.cCheckInBox;
            cCheckOutBox.IsChecked = set.cCheckOutBox;
            cLunchBox.IsChecked = set.cLunchBox;
            cGoHomeBox.IsChecked = set.cGoHomeBox;

            cCheckInFile.Text = set.cCheckInFile;
            // Tag holds the folder and Text holds the file name; okClick saves them separately as
            // Dir and File.
            cCheckInFile.Tag = set.cCheckInDir;
            cCheckOutFile.Text = set.cCheckOutFile;
            cCheckOutFile.Tag = set.cCheckOutDir;
            cLunchFile.Text = set.cLunchFile;
            cLunchFile.Tag = set.cLunchDir;
            cGoHomeFile.Text = set.cGoHomeFile;
            cGoHomeFile.Tag = set.cGoHomeDir;

            gui.setComboIndex(cCheckInOffset, set.cCheckInOffset.ToString());
            gui.setComboIndex(cCheckOutOffset, set.cCheckOutOffset.ToString());
            gui.setComboIndex(cLunchTime.cHours, set.cLunchTimeHours.ToString());
            gui.setComboIndex(cLunchTime.cMinutes, set.cLunchTimeMinutes.ToString());
            gui.setComboIndex(cGoHomeTime.cHours, set.cGoHomeTimeHours.ToString());
            gui.setComboIndex(cGoHomeTime.cMinutes, set.cGoHomeTimeMinutes.ToString());

            gui.setComboIndex(cGoHomeTime1.cHours, set.cGoHomeTimeHours1.ToString());
            gui.setComboIndex(cGoHomeTime1.cMinutes, set.cGoHomeTimeMinutes1.ToString());
            gui.setComboIndex(cGoHomeTime2.cHours, set.cGoHomeTimeHours2.ToString());
            gui.setComboIndex(cGoHomeTime2.cMinutes, set.cGoHomeTimeMinutes2.ToString());
            gui.setComboIndex(cGoHomeTime3.cHours, set.cGoHomeTimeHours3.ToString());
            gui.setComboIndex(cGoHomeTime3.cMinutes, set.cGoHomeTimeMinutes3.ToString());
            // Index 0 is "---", so a stored -1 selects "---" and 0 selects the culture's first
            // day, not DayOfWeek.Sunday.
            cGoHomeDOW1.SelectedIndex = set.cGoHomeTimeDOW1 + 1;
            cGoHomeDOW2.SelectedIndex = set.cGoHomeTimeDOW2 + 1;
            cGoHomeDOW3.SelectedIndex = set.cGoHomeTimeDOW3 + 1;

            // A combo left with no selection after loading, for example when a stored offset of 0
            // matches no item, falls back to "---".
            if (cCheckInOffset.SelectedIndex == -1)
                cCheckInOffset.SelectedIndex = cCheckInOffset.Items.Count - 1;
            if (cCheckOutOffset.SelectedIndex == -1)
                cCheckOutOffset.SelectedIndex = cCheckOutOffset.Items.Count - 1;

            cOnTop.IsChecked = set.mainWindowOnTop;
            gui.setComboIndex(cMainHoursFormat, set.mainWindowTimeFormat.ToString());
            cMonthTotalDisplay.SelectedIndex = set.cTotalDisplayMonth;
            cDayTotalDisplay.SelectedIndex = set.cTotalDisplayDay;

            // Done last, so that change handlers fired by the selections above cannot leave OK
            // enabled before the user edits anything.
            buttons.cOK.IsEnabled = false;
        }

        /// <summary>
        /// Cancelling the dialog changes nothing. On confirm, the name and folder are split into
        /// Text and Tag, OK is enabled and the choice is handed to gui.playFile.
        /// </summary>
        void selectFile(TextBox tb)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = "Wave file (.wav)|*.wav";
            openDialog.InitialDirectory = Directory.GetCurrentDirectory();
            if (openDialog.ShowDialog() == true)
            {
                buttons.cOK.IsEnabled = true;
                tb.Text = Path.GetFileName(openDialog.FileName);
                tb.Tag = Path.GetDirectoryName(openDialog.FileName);
                gui.playFile(true, tb.Tag.ToString(), tb.Text, false);
            }
        }

        void fileSelectCheckIn(object sender, RoutedEventArgs e)
        {
            selectFile(cCheckInFile);
        }

        void fileSelectCheckOut(object sender, RoutedEventArgs e)
        {
            selectFile(cCheckOutFile);
        }

        void fileSelectLunch(object sender, RoutedEventArgs e)
        {
            selectFile(cLunchFile);
        }

        void fileSelectGoHome(object sender, RoutedEventArgs e)
        {
            selectFile(cGoHomeFile);
        }

        /// <summary>
        /// Only direct visual children are visited. Checkboxes are skipped so that the box
        /// controlling a grid stays usable.
        /// </summary>
        void setEnable(Visual container,bool enabled)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(container); i++)
            {
                Control con = (Control)VisualTreeHelper.GetChild(container, i);
                if (con is CheckBox) continue;
                con.IsEnabled = enabled;
            }
        }

        /// <summary>
        /// The order of steps matters: every control is read into the settings, then Save, then
        /// Close. Leaving by any other route saves nothing.
        /// </summary>
        void okClick(object sender, EventArgs e)
        {
            set.cCheckInBox = cCheckInBox.IsChecked == true;
            set.cCheckOutBox = cCheckOutBox.IsChecked == true;
            set.cLunchBox = cLunchBox.IsChecked == true;
            set.cGoHomeBox = cGoHomeBox.IsChecked == true;

            set.cCheckInFile = cCheckInFile.Text;
            set.cCheckInDir = cCheckInFile.Tag.ToString();
            set.cCheckOutFile = cCheckOutFile.Text;
            set.cCheckOutDir = cCheckOutFile.Tag.ToString();
            set.cLunchFile = cLunchFile.Text;
            set.cLunchDir = cLunchFile.Tag.ToString();
            set.cGoHomeFile = cGoHomeFile.Text;
            set.cGoHomeDir = cGoHomeFile.Tag.ToString();

            // "---" cannot be parsed, so Convert throws and the offset is stored as 0. The
            // constructor then finds no "0" item and falls back to "---" again.
            try
            {
                set.cCheckInOffset = Convert.ToInt32(cCheckInOffset.Text);
            }
            catch
            {
                set.cCheckInOffset = 0;
            }

            try
            {
                set.cCheckOutOffset = Convert.ToInt32(cCheckOutOffset.Text);
            }
            catch
            {
                set.cCheckOutOffset = 0;
            }

            // Hour and minute text from the time pickers is converted without a fallback, unlike
            // the offsets.
            set.cLunchTimeHours = Convert.ToInt32(cLunchTime.cHours.Text);
            set.cLunchTimeMinutes = Convert.ToInt32(cLunchTime.cMinutes.Text);
            set.cGoHomeTimeHours = Convert.ToInt32(cGoHomeTime.cHours.Text);
            set.cGoHomeTimeMinutes = Convert.ToInt32(cGoHomeTime.cMinutes.Text);

            // Subtracting 1 undoes the "---" slot: "---" saves -1 and the first listed day saves
            // 0.
            set.cGoHomeTimeDOW1 = cGoHomeDOW1.SelectedIndex - 1;
            set.cGoHomeTimeHours1 = Convert.ToInt32(cGoHomeTime1.cHours.Text);
            set.cGoHomeTimeMinutes1 = Convert.ToInt32(cGoHomeTime1.cMinutes.Text);
            set.cGoHomeTimeDOW2 = cGoHomeDOW2.SelectedIndex - 1;
            set.cGoHomeTimeHours2 = Convert.ToInt32(cGoHomeTime2.cHours.Text);
            set.cGoHomeTimeMinutes2 = Convert.ToInt32(cGoHomeTime2.cMinutes.Text);
            set.cGoHomeTimeDOW3 = cGoHomeDOW3.SelectedIndex - 1;
            set.cGoHomeTimeHours3 = Convert.ToInt32(cGoHomeTime3.cHours.Text);
            set.cGoHomeTimeMinutes3 = Convert.ToInt32(cGoHomeTime3.cMinutes.Text);

            set.mainWindowOnTop = cOnTop.IsChecked == true;
            // The combo holds "12" or "24", which is stored as the number itself.
            set.mainWindowTimeFormat = Convert.ToInt32(cMainHoursFormat.Text);
            // Both total display settings are stored as the combo index: 0 is the relative total, 1
            // is the total.
            set.cTotalDisplayMonth = cMonthTotalDisplay.SelectedIndex;
            set.cTotalDisplayDay = cDayTotalDisplay.SelectedIndex;

            set.Save();
            Close();
        }

        /// <summary>
        /// Three overloads share this name so that events with different argument types can all
        /// point at the same handler, which only enables OK.
        /// </summary>
        private void c_changed(object sender, EventArgs e)
        {
            buttons.cOK.IsEnabled = true;
        }

        private void c_changed(object sender, RoutedEventArgs e)
        {
            buttons.cOK.IsEnabled = true;
        }

        private void c_changed(object sender, SelectionChangedEventArgs e)
        {
            buttons.cOK.IsEnabled = true;
        }

        /// <summary>
        /// Reads IsChecked instead of assuming the state, so the same handler serves both checking
        /// and unchecking.
        /// </summary>
        private void cCheckInBox_Checked(object sender, RoutedEventArgs e)
        {
            setEnable(cCheckInGrid1, cCheckInBox.IsChecked == true);
            setEnable(cCheckInGrid2, cCheckInBox.IsChecked == true);
        }

        private void cCheckOutBox_Checked(object sender, RoutedEventArgs e)
        {
            setEnable(cCheckOutGrid1, cCheckOutBox.IsChecked == true);
        }

        private void cLunchBox_Checked(object sender, RoutedEventArgs e)
        {
            setEnable(cLunchGrid1, cLunchBox.IsChecked == true);
            setEnable(cLunchGrid2, cLunchBox.IsChecked == true);
        }

        private void cGoHomeBox_Checked(object sender, RoutedEventArgs e)
        {
            setEnable(cGoHomeGrid1, cGoHomeBox.IsChecked == true);
        }

        /// <summary>
        /// A duplicate pick resets this combo to "---". That re-enters the handler, which then
        /// disables cGoHomeTime1. Two combos both on "---" also count as equal, but resetting to 0
        /// there changes nothing.
        /// </summary>
        private void CGoHomeDOW1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cGoHomeDOW1.SelectedIndex == 0)
                cGoHomeTime1.IsEnabled = false;
            else
                cGoHomeTime1.IsEnabled = true;

            if ((cGoHomeDOW1.SelectedIndex == cGoHomeDOW2.SelectedIndex) || (cGoHomeDOW1.SelectedIndex == cGoHomeDOW3.SelectedIndex))
                cGoHomeDOW1.SelectedIndex = 0;
            buttons.cOK.IsEnabled = true;
        }

        /// <summary>
        /// Same rule as for the first combo: a day already chosen in combo 1 or 3 resets this one
        /// to "---" and disables its time picker.
        /// </summary>
        private void CGoHomeDOW2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cGoHomeDOW2.SelectedIndex == 0)
                cGoHomeTime2.IsEnabled = false;
            else
                cGoHomeTime2.IsEnabled = true;

            if ((cGoHomeDOW1.SelectedIndex == cGoHomeDOW2.SelectedIndex) || (cGoHomeDOW2.SelectedIndex == cGoHomeDOW3.SelectedIndex))
                cGoHomeDOW2.SelectedIndex = 0;
            buttons.cOK.IsEnabled = true;
        }

        /// <summary>
        /// Same rule for the third combo, compared against the first two.
        /// </summary>
        private void CGoHomeDOW3_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cGoHomeDOW3.SelectedIndex == 0)
                cGoHomeTime3.IsEnabled = false;
            else
                cGoHomeTime3.IsEnabled = true;

            if ((cGoHomeDOW1.SelectedIndex == cGoHomeDOW3.SelectedIndex) || (cGoHomeDOW2.SelectedIndex == cGoHomeDOW3.SelectedIndex))
                cGoHomeDOW3.SelectedIndex = 0;
            buttons.cOK.IsEnabled = true;
        }
    }
}
