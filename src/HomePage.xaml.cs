/*
 * A navigation page whose code only loads its markup content; arriving at it runs no extra logic.
 */
using System.Windows.Controls;
using System.Windows.Navigation;

namespace SL3Demo
{
    public partial class HomePage : Page
    {
        public HomePage()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }
}
