using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Loopy
{
    public partial class App : Application
    {

        public App()
        {
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            // Caps rendering at 60 frames per second.
            this.Host.Settings.MaxFrameRate = 60;

            this.InitializeComponent();
        }

        private void Application_Startup( object sender, StartupEventArgs e )
        {
            // Load the main control
            this.RootVisual = new PageSwitcher();
        }

        private void Application_Exit( object sender, EventArgs e )
        {

        }

        private void Application_UnhandledException( object sender, ApplicationUnhandledExceptionEventArgs e )
        {
            // If the app is running outside of the debugger then report the exception using
            // the browser's exception mechanism. On IE this will display it a yellow alert 
            // icon in the status bar and Firefox will display a script error.
            if ( !System.Diagnostics.Debugger.IsAttached ) {

                // NOTE: This will allow the application to continue running after an exception has been thrown
                // but not handled. 
                // For production applications this error handling should be replaced with something that will 
                // report the error to the website and stop the application.
                e.Handled = true;
                // Reporting is deferred to the dispatcher so it runs after this handler returns.
                Deployment.Current.Dispatcher.BeginInvoke( delegate { ReportErrorToDOM( e ); } );
            }
        }
        private void ReportErrorToDOM( ApplicationUnhandledExceptionEventArgs e )
        {
            // Any failure while reporting is swallowed so no second unhandled error is raised.
            try {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Backslashes are doubled first, before newline escapes add more; double quotes
                // become apostrophes so they cannot close the script string; CRLF goes before lone
                // LF or CR so it yields one \n.
                errorMsg = errorMsg.Replace( "\\", "\\\\" ).Replace( '"', '\'' ).Replace( "\r\n", @"\n" ).Replace( "\n", @"\n" ).Replace( "\r", @"\n" );

                System.Windows.Browser.HtmlPage.Window.Eval( "throw new Error(\"Unhandled Error in Silverlight 2 Application " + errorMsg + "\");" );
            } catch ( Exception ) {
            }
        }
    }
}
