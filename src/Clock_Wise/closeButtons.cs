/*
 * A reusable OK button bar: clicking cOK raises okClick with the control itself as sender, and
 * nothing happens when no handler is attached.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Clock_Wise
{
    /// <summary>
    /// Interaction logic for closeButtons.xaml
    /// </summary>
    public partial class closeButtons : UserControl
    {
        public event EventHandler okClick;
        public closeButtons()
        {
            InitializeComponent();
        }

        private void cOK_Click(object sender, RoutedEventArgs e)
        {
            if (okClick != null) okClick.Invoke(this, EventArgs.Empty);
        }
    }
}
