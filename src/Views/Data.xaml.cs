/*
 * Media grid page. When the page loads, it fills a private collection with sample items and binds
 * the grid to it. The add button opens a details dialog, and the input becomes a new item after
 * OK. Because the collection is observable, items added later appear in the grid without
 * rebinding.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Net.NetworkInformation;

namespace SL3Demo.Views
{
    public partial class Data : Page
    {
        internal DataGrid myGrid;
        /// <summary>
        /// One collection per page instance; the grid and the add handler share this same object.
        /// </summary>
        MediaCollection _myMedia = new MediaCollection();
        public Data()
        {
            InitializeComponent();   
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // GetData only appends items and never clears the collection first.
            GetData();
            this.myGrid.ItemsSource = _myMedia;
        }
        private void GetData()//Add sample data to the collection
        {
            // Dates are parsed with the invariant culture, so "1/2/2007" reads month first as
            // January 2, whatever the user's locale.
            _myMedia.Add(new MediaInfo { playCount = 5, Title = "Daffy Duck", Description = "Duck Video", Created = Convert.ToDateTime("1/2/2007", CultureInfo.InvariantCulture), Public = true, URL = "Duck.wmv" });
            _myMedia.Add(new MediaInfo { playCount = 4, Title = "Fabrikam", Description = "Fabrikam Test Video", Created = Convert.ToDateTime("3/4/2008", CultureInfo.InvariantCulture), Public = true, URL = "testvideo.wmv" });
            _myMedia.Add(new MediaInfo { playCount = 15, Title = "Muppets", Description = "Muppets", Created = Convert.ToDateTime("1/1/2007", CultureInfo.InvariantCulture), Public = false, URL = "Muppets.wmv" });
            _myMedia.Add(new MediaInfo { playCount = 1, Title = "Crazy driver!", Description = "Crazy Driver", Created = Convert.ToDateTime("9/1/2000", CultureInfo.InvariantCulture), Public = false, URL= "crazydriver.mpg" });
            _myMedia.Add(new MediaInfo { playCount = 3, Title = "Trunk Monkey Kids", Description = "Fun Video about Trunk Monkey", Created = Convert.ToDateTime("3/4/2007", CultureInfo.InvariantCulture), Public = false, URL = "Monkey1.wmv" });
            _myMedia.Add(new MediaInfo { playCount = 0, Title = "Trunk Monkey Date", Description = "Another video about the Trunk Monkey", Created = Convert.ToDateTime("5/6/2007", CultureInfo.InvariantCulture), Public = false, URL = "Monkey2.wmv" });
            _myMedia.Add(new MediaInfo { playCount = 8, Title = "Infotech from Ages Past", Description = "Info Tech From Ages Past", Created = Convert.ToDateTime("7/8/1967", CultureInfo.InvariantCulture), Public = true, URL = "Infotech.wmv" });
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            MediaDetails d = new MediaDetails();
            // Show returns at once without waiting, so the result is read in the Closed handler
            // instead of after Show.
            d.Closed += (s, args) =>
            {
                // Only OK adds an item; Cancel leaves DialogResult false. The new item gets the
                // current time as Created, and Public and playCount keep their defaults, false and
                // 0.
                if (d.DialogResult == true)
                    _myMedia.Add(new MediaInfo { Title = d.txtTitle.Text, Description = d.txtDescription.Text, Created = DateTime.Now, URL = d.txtURL.Text });
            };
            d.Show();
        }
    }
}
