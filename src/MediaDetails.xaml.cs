/*
 * Dialog with title, description and address text boxes. OK sets DialogResult to true and Cancel
 * sets it to false; either one closes the window, so the caller can then read the fields and the
 * result.
 */
using System.Windows;
using System.Windows.Controls;

namespace SL3Demo
{
    public partial class MediaDetails : ChildWindow
    {
        internal TextBox txtTitle;
        internal TextBox txtDescription;
        internal TextBox txtURL;

        public MediaDetails()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }

}
