using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;

namespace SL3Demo
{
    public partial class App : Application
    {
        public App()
        {
            // Handlers are attached before InitializeComponent so no startup or error event is
            // missed.
            this.Startup += this.Application_Startup;
            this.UnhandledException += this.Application_UnhandledException;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new MainPage();
        }

        /// <summary>
        /// Under a debugger the exception is left unhandled so it breaks there instead of opening a
        /// dialog.
        /// </summary>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger then report the exception using
            // a ChildWindow control.
            if (!Debugger.IsAttached)
            {
                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                e.Handled = true;            
                // Only the exception is passed, so the dialog shows its message and stack trace.
                ChildWindow errorWindow = new ErrorWindow(e.ExceptionObject);
                errorWindow.Show();
            }
        }
    }
}
