// Stand-in for the Silverlight 3 runtime and its browser plug-in (Plugin): the members that SL3Demo
// uses, drawing nothing; InitializeComponent loads the embedded .xaml as Silverlight's build would.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace System.Windows
{
    /// <summary>
    /// Imitates the Silverlight members that the demo uses with in-memory objects that draw
    /// nothing. Plugin starts the app, finds and clicks elements by name or button caption, and
    /// prints the element tree as text. Xaml fills objects from the assembly's embedded .xaml
    /// resources.
    /// </summary>
    public enum ExecutionStates
    {
        RunningOnline,
        Detached
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; internal set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        internal readonly List<ChildWindow> Windows = new();

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public ExecutionStates ExecutionState { get; private set; }
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public void Detach()
        {
            ExecutionState = ExecutionStates.Detached;
        }

        protected void InitializeComponent()
        {
            Xaml.Load(this);
        }

        internal void Start()
        {
            Startup?.Invoke(this, new StartupEventArgs());
        }

        internal bool Report(Exception e)
        {
            var args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = e };
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class DependencyProperty
    {
        /// <summary>
        /// Every argument is ignored, so no metadata default or change callback takes effect and an
        /// unset property reads null, unlike Silverlight, which returns the registered default.
        /// </summary>
        public static DependencyProperty Register(string name, Type propertyType, Type ownerType, object typeMetadata)
        {
            return new DependencyProperty();
        }
    }

    public class DependencyObject
    {
        internal readonly Dictionary<DependencyProperty, object> Values = new();

        public object GetValue(DependencyProperty dp)
        {
            return Values.GetValueOrDefault(dp);
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            Values[dp] = value;
        }
    }

    public class UIElement : DependencyObject
    {
    }

    public struct Thickness
    {
        /// <summary>
        /// The argument is dropped, so every Thickness here is zero on all sides, unlike
        /// Silverlight, which sets all four sides to uniformLength.
        /// </summary>
        public Thickness(double uniformLength)
        {
        }
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public double Height { get; set; }
        public Thickness Margin { get; set; }
        public event EventHandler<RoutedEventArgs> Loaded;

        protected void InitializeComponent()
        {
            Xaml.Load(this);
        }

        internal void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public static class Xaml
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static Dictionary<string, XElement> views;

        static Dictionary<string, XElement> Views(Assembly assembly)
        {
            return views ??= assembly.GetManifestResourceNames().ToDictionary(n => n, n => XElement.Load(assembly.GetManifestResourceStream(n)));
        }

        internal static void Load(object owner)
        {
            var root = Views(owner.GetType().Assembly).Values.First(e => (string)e.Attribute(X + "Class") == owner.GetType().FullName);
            Fill(owner, owner, root);
        }

        internal static object Create(Uri path)
        {
            var assembly = Application.Current.GetType().Assembly;
            var root = Views(assembly).GetValueOrDefault(path.OriginalString);
            if (root == null)
                return null;
            return Activator.CreateInstance(assembly.GetType((string)root.Attribute(X + "Class")));
        }

        static void Fill(object owner, object element, XElement xml)
        {
            foreach (var a in xml.Attributes())
            {
                if (a.Name == X + "Name")
                {
                    ((FrameworkElement)element).Name = a.Value;
                    owner.GetType().GetField(a.Value, Members)?.SetValue(owner, element);
                }
                else if (!a.IsNamespaceDeclaration && a.Name.Namespace == XNamespace.None)
                    Set(element, a.Name.LocalName, a.Value, owner);
            }
            foreach (var c in xml.Elements())
            {
                var child = (UIElement)Activator.CreateInstance(typeof(Xaml).Assembly.GetTypes().First(t => t.Name == c.Name.LocalName));
                Fill(owner, child, c);
                if (element is Panel panel)
                    panel.Children.Add(child);
                else
                    ((ContentControl)element).Content = child;
            }
        }

        public static void Set(object element, string name, string value, object owner = null)
        {
            var e = element.GetType().GetEvent(name);
            var p = element.GetType().GetProperty(name);
            if (e != null)
                e.AddEventHandler(element, owner.GetType().GetMethod(value, Members).CreateDelegate(e.EventHandlerType, owner));
            else if (!value.StartsWith("{Binding"))
                p.SetValue(element, p.PropertyType == typeof(Uri) ? new Uri(value, UriKind.RelativeOrAbsolute)
                    : Convert.ChangeType(value, p.PropertyType, CultureInfo.InvariantCulture));
        }
    }

    public static class Plugin
    {
        public static void Start(Application app)
        {
            app.Start();
        }

        public static FrameworkElement Find(string name)
        {
            var app = Application.Current;
            return Walk(app.Windows.LastOrDefault() ?? app.RootVisual)
                .FirstOrDefault(e => e.Name == name || e is Button b && (string)b.Content == name);
        }

        public static void Click(string name)
        {
            var button = (Button)Find(name);
            try
            {
                button.OnClick();
            }
            catch (Exception e) when (Application.Current.Report(e))
            {
            }
        }

        public static string Screen()
        {
            var app = Application.Current;
            var screen = new StringBuilder(app.ExecutionState + "\n");
            foreach (var e in app.Windows.Prepend(app.RootVisual).SelectMany(Walk))
            {
                var text = e is ContentControl c ? c.Content as string : e is TextBlock t ? t.Text : e is TextBox x ? x.Text
                    : e is Image i && i.Source is WriteableBitmap b ? b.PixelWidth + "x" + b.PixelHeight : null;
                if (text != null || e.GetType().Assembly != typeof(Plugin).Assembly)
                    screen.AppendLine((e.GetType().Name + " " + text).TrimEnd());
                var rows = (e as DataGrid)?.ItemsSource?
                    .Select(r => string.Join(" | ", r.GetType().GetProperties().Select(p => p.GetValue(r))));
                foreach (var line in e.Values.Values.Concat(rows ?? new string[0]))
                    screen.AppendLine("  " + line);
            }
            return screen.ToString();
        }

        static IEnumerable<FrameworkElement> Walk(UIElement element)
        {
            IEnumerable<UIElement> children = element is Panel p ? p.Children : new[] { (element as ContentControl)?.Content as UIElement };
            return children.Where(c => c != null).SelectMany(Walk).Prepend((FrameworkElement)element);
        }
    }
}

namespace System.Windows.Controls
{
    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl
    {
    }

    public class Page : UserControl
    {
        protected internal virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }

    public class Frame : ContentControl
    {
        public Uri Source
        {
            set { Navigate(value); }
        }

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>
        /// Navigation finishes before this returns, while Silverlight's Frame navigates
        /// asynchronously and raises the page's events later.
        /// </summary>
        public void Navigate(Uri source)
        {
            var page = (Page)Xaml.Create(source);
            if (page == null)
            {
                var args = new NavigationFailedEventArgs { Uri = source, Exception = new InvalidOperationException("No page at " + source) };
                NavigationFailed?.Invoke(this, args);
                if (!args.Handled)
                    throw args.Exception;
                return;
            }
            Content = page;
            page.OnNavigatedTo(new NavigationEventArgs());
            page.OnLoaded();
        }
    }

    public class ChildWindow : ContentControl
    {
        bool? dialogResult;

        public bool? DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; Close(); }
        }

        public event EventHandler Closed;

        public void Show()
        {
            Application.Current.Windows.Add(this);
        }

        public void Close()
        {
            Application.Current.Windows.Remove(this);
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;

        internal void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new();
    }

    public class StackPanel : Panel
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class DataGrid : FrameworkElement
    {
        public IEnumerable<object> ItemsSource { get; set; }
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    public class MediaElement : FrameworkElement
    {
        public Uri Source { get; set; }
        /// <summary>
        /// Settable here but read-only in Silverlight, where the opened media supplies them.
        /// </summary>
        public int NaturalVideoWidth { get; set; }
        public int NaturalVideoHeight { get; set; }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public Uri Uri { get; internal set; }
        public Exception Exception { get; internal set; }
        public bool Handled { get; set; }
    }
}

namespace System.Windows.Media
{
    public class ImageSource
    {
    }

    public class Transform
    {
    }

    public class MatrixTransform : Transform
    {
    }

    public class PixelFormat
    {
    }

    public static class PixelFormats
    {
        public static readonly PixelFormat Bgr32 = new();
    }
}

namespace System.Windows.Media.Imaging
{
    public class WriteableBitmap : ImageSource
    {
        public WriteableBitmap(int pixelWidth, int pixelHeight, PixelFormat format)
        {
            PixelWidth = pixelWidth;
            PixelHeight = pixelHeight;
        }

        public int PixelWidth { get; }
        public int PixelHeight { get; }

        /// <summary>
        /// Draws nothing, so the bitmap's pixels are never filled, unlike Silverlight, which
        /// renders the element into it.
        /// </summary>
        public void Render(UIElement element, Transform transform)
        {
        }
    }
}

namespace System.Windows.Ink
{
    class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    class Storyboard
    {
    }
}
