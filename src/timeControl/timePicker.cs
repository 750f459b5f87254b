/*
 * Hour and minute picker made of two combo boxes listing 23 down to 0 and 59 down to 00, with
 * arrow buttons that step the selection; every selection change, whether by the user, a button or
 * code, raises timeChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace timeControl
{
    /// <summary>
    /// Interaction logic for timePicker.xaml
    /// </summary>
    public partial class timePicker : UserControl
    {
        List<string> listHours = new List<string>();
        List<string> listMinutes = new List<string>();

        public timePicker()
        {
            InitializeComponent();

            // Hours are unpadded and minutes two-digit, which gui.setComboIndex relies on when
            // matching a value.
            for (int i = 23; i >= 0; i--)
                listHours.Add(i.ToString());
            cHours.ItemsSource = listHours;

            for (int i = 59; i >= 0; i--)
                listMinutes.Add(i.ToString("00"));
            cMinutes.ItemsSource = listMinutes;

            cHourUp.Height = cHourDown.Height = cMinuteUp.Height = cMinuteDown.Height = cHours.Height / 2;
        }

        /// <summary>
        /// Because the lists run downward, a smaller index is a later value: the up buttons move
        /// toward 23 or 59, the down buttons toward 0, and neither wraps at the ends.
        /// </summary>
        private void cHourUp_Click(object sender, RoutedEventArgs e)
        {
            if (cHours.SelectedIndex > 0)
                cHours.SelectedIndex--;
        }

        private void cHourDown_Click(object sender, RoutedEventArgs e)
        {
            if (cHours.SelectedIndex < cHours.Items.Count - 1)
                cHours.SelectedIndex++;
        }

        private void cMinuteUp_Click(object sender, RoutedEventArgs e)
        {
            if (cMinutes.SelectedIndex > 0)
                cMinutes.SelectedIndex--;
        }

        private void cMinuteDown_Click(object sender, RoutedEventArgs e)
        {
            if (cMinutes.SelectedIndex < cMinutes.Items.Count - 1)
                cMinutes.SelectedIndex++;
        }

        public event EventHandler timeChanged;
        private void cHours_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (timeChanged != null)
                timeChanged.Invoke(this, EventArgs.Empty);
        }

        private void cMinutes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (timeChanged != null)
                timeChanged.Invoke(this, EventArgs.Empty);
        }
    }
}
