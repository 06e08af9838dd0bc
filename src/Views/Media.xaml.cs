/*
 * Video page whose button captures the media element's current frame into a bitmap at the video's
 * natural size. It then appends that bitmap as a 75-pixel-high thumbnail to a stacked panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;

namespace SL3Demo.Views
{
    public partial class Media : Page
    {
        internal MediaElement me;
        internal StackPanel myThumbs;

        public Media()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        private void btnThumbnail_Click(object sender, RoutedEventArgs e)
        {
            WriteableBitmap bitmap = new WriteableBitmap(me.NaturalVideoWidth, me.NaturalVideoHeight, PixelFormats.Bgr32);
            // An identity transform renders the element at its own origin and scale.
            bitmap.Render(me, new MatrixTransform());
            Image image = new Image();
            image.Height = 75;
            image.Margin = new Thickness(10);
            image.Source = bitmap;
            this.myThumbs.Children.Add(image);
        }
    }
}
