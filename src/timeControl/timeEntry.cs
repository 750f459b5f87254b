/*
 * Dialog for one time or a from-to range. The caller sets time and labelTime1, plus labelTime2 for
 * a range, before showing it; OK stays off until a valid choice, and afterwards time holds the
 * result and DialogResult is true.
 */
using System;
using System.Windows;

namespace timeControl
{
    /// <summary>
    /// Interaction logic for timeEntry.xaml
    /// </summary>
    public partial class timeEntry : Window
    {
        private bool time2on = true;
        public string time;
        public string labelTime1;
        public string labelTime2;

        public timeEntry()
        {
            InitializeComponent();
        }

        private void selectUnits(string s, System.Windows.Controls.ComboBox hours, System.Windows.Controls.ComboBox minutes)
        {
            // timeStr2fileFormat pads to four digits, so "8:30" gives hours "08" and minutes "30";
            // setComboIndex then finds the unpadded hour.
            Clock_Wise.gui.setComboIndex(hours, Clock_Wise.month.timeStr2fileFormat(s).Substring(0, 2));
            Clock_Wise.gui.setComboIndex(minutes, Clock_Wise.month.timeStr2fileFormat(s).Substring(2, 2));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            cTime1.Content = labelTime1;
            if (labelTime2 != null)
                cTime2.Content = labelTime2;
            else
            {
                time2on = false;
                cTimePanel2.Visibility = System.Windows.Visibility.Collapsed;
            }


            try
            {
                // A time that cannot be split or matched leaves the pickers it did not reach
                // unselected.
                string[] ss = time.Split('-');
                selectUnits(ss[0], timeFrom.cHours, timeFrom.cMinutes);
                if (ss.Length > 1 && ss[1].Trim() != "") selectUnits(ss[1], timeTo.cHours, timeTo.cMinutes);
            }
            catch
            {
            }
            buttons.cOK.IsEnabled = false;
        }

        private void timeChanged(object sender, EventArgs e)
        {
            buttons.cOK.IsEnabled = false;
            if ((timeFrom.cHours.SelectedItem == null || timeFrom.cMinutes.SelectedItem == null) ||
                (time2on && (timeTo.cHours.SelectedItem == null || timeTo.cMinutes.SelectedItem == null)))
                return;
                
            // The lists run from high to low, so a larger index is an earlier time: from 8:00 is
            // 15*100+59 = 1559, to 12:00 is 1159, so OK turns on only when from is strictly
            // earlier. With a single time, the unselected second picker gives -101, so any
            // selection passes.
            if (timeFrom.cHours.SelectedIndex * 100 + timeFrom.cMinutes.SelectedIndex >
                timeTo.cHours.SelectedIndex * 100 + timeTo.cMinutes.SelectedIndex)
                buttons.cOK.IsEnabled = true;
        }

        private void closeButtons_okClick(object sender, EventArgs e)
        {
            // Uses the items' text, so the result reads like "8:05 - 12:30", with unpadded hours
            // as int2timeStr produces.
            time = timeFrom.cHours.Text + Clock_Wise.month.sepTime + timeFrom.cMinutes.Text;
            if (time2on)
                time += " - " + timeTo.cHours.Text + Clock_Wise.month.sepTime + timeTo.cMinutes.Text;
            this.DialogResult = true;
        }

    }
}
