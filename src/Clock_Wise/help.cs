/*
 * Help window: once loaded, it appends the program version in parentheses, set off by ten spaces,
 * to its title, and Escape closes it.
 */
using System.Windows;
using System.Windows.Input;

namespace Clock_Wise
{
    /// <summary>
    /// Interaction logic for help.xaml
    /// </summary>
    public partial class help : Window
    {
        public help()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Title += "".PadLeft(10) + "(" + main.ver + ")";
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }

    }
}
