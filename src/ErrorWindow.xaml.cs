/*
 * Shows an error dialog for either an exception or a failed navigation address. The chosen text
 * goes into a registered dependency property, so the window's markup can bind to it. The OK button
 * closes the dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace SL3Demo
{
    public partial class ErrorWindow : ChildWindow
    {
        public ErrorWindow(Exception e)
            : this(e, null)
        {
        }

        public ErrorWindow(Exception e, Uri uri)
        {
            InitializeComponent();

            // A non-null address means navigation failed, so only the missing page is named;
            // otherwise the exception's message and stack trace are shown, separated by a blank
            // line.
            if (uri != null)
                ErrorDetails = "Page not found: \"" + uri + "\"";
            else
                ErrorDetails = e.Message + "\n\n" + e.StackTrace;
        }

        public static DependencyProperty ErrorDetailsProperty =
            DependencyProperty.Register("ErrorDetails", typeof(string), typeof(ErrorWindow), null);

        private string ErrorDetails
        {
            get { return (string)GetValue(ErrorDetailsProperty); }
            set { SetValue(ErrorDetailsProperty, value); }
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
