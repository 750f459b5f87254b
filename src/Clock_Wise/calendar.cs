using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Clock_Wise
{
    /// <summary>
    /// Interaction logic for calendar.xaml
    /// </summary>
    public partial class calendar : Window
    {
        /// <summary>
        /// Refreshes the title clock. A 100 ms interval keeps the seconds display close to the real
        /// second boundary. It stops when the window closes.
        /// </summary>
        DispatcherTimer timer;
        public calendar()
        {
            InitializeComponent();
            timer = new DispatcherTimer();
            timer.Tick += timerTick;
            timer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            timer.Start();
            Closed += (s, e) => timer.Stop();
        }

        private void timerTick(object sender, EventArgs e)
        {
            Title = "    Time:    " + DateTime.Now.ToLongTimeString();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }
    }
}
