/*
 * Hosts the navigation frame. Each nav button carries its target path in Tag, which becomes a
 * relative Uri passed to the frame. A failed navigation is shown in an error window that names the
 * address. Another button calls Detach while the application is running online.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;


namespace SL3Demo
{
    public partial class MainPage : UserControl
    {
        internal Frame Frame;

        public MainPage()
        {
            InitializeComponent();
        }

        private void NavButton_Click(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;
            // Every button wired to this handler needs a Tag; a missing one throws here.
            string path = b.Tag.ToString();
            Frame.Navigate(new Uri(path, UriKind.Relative));
        }

        private void Frame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Marking it handled stops the frame from raising the failure as an exception.
            e.Handled = true;
            ChildWindow errorWindow = new ErrorWindow(e.Exception, e.Uri);
            errorWindow.Show();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (Application.Current.ExecutionState == ExecutionStates.RunningOnline)
                Application.Current.Detach();
        }
    }
}
