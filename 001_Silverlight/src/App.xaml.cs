using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Silverlight
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Initializes the singleton application object.  This is the first line of authored code
        /// executed, and as such is the logical equivalent of main() or WinMain().
        /// </summary>
        public App()
        {
            // Handlers are attached before InitializeComponent so no event raised during
            // initialization is missed.
            this.Startup += this.Application_Startup;
            this.Exit += this.Application_Exit;
            this.UnhandledException += this.Application_UnhandledException;

            this.InitializeComponent();
        }

        /// <summary>
        /// Executes when the application is launched.
        /// </summary>
        /// <param name="sender">Source of the Startup event.</param>
        /// <param name="e">Event arguments for the Startup event.</param>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            // Load the main control.
            this.RootVisual = new MainPage();
        }

        /// <summary>
        /// Executes when the application closes (for example, if the user closes the browser).
        /// </summary>
        /// <remarks>This method will not be called if the application crashes.</remarks>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments for the Exit event.</param>
        private void Application_Exit(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Executes when the application detects an unhandled exception.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event arguments for ApplicationUnhandledExceptionEventArgs.</param>
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // If the app is running outside of the debugger, change the error marker on the host
            // to indicate an error has occured.
            if (!System.Diagnostics.Debugger.IsAttached)
            {
                // Marking the exception handled keeps the plug-in running instead of tearing the
                // application down; under a debugger the exception is left unhandled so it breaks
                // there.
                e.Handled = true;
                // Reporting is deferred to the dispatcher so the script call runs after this
                // handler returns.
                Deployment.Current.Dispatcher.BeginInvoke(delegate { this.ReportErrorToDOM(e); });
            }
        }

        /// <summary>
        /// Executes if there's an unhandled exception that occurs in a Silverlight application when it is running in the browser.
        /// </summary>
        /// <param name="e">The <see cref="ApplicationUnhandledExceptionEventArgs"/> instance containing the event data.</param>
        private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e)
        {
            try
            {
                string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
                // Escapes the text for a double-quoted JavaScript literal: backslashes are doubled
                // first so the later \n escapes are not doubled again, double quotes become single
                // quotes, and every line-break form becomes \n.
                errorMsg = errorMsg.Replace("\\", "\\\\").Replace('"', '\'').Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");

                // Throwing inside the page surfaces the message through the browser's own error
                // reporting.
                System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
            }
            catch (Exception e2)
            {
                // Eval can fail, for example when HTML access is disabled; the failure is only
                // written to debug output so reporting never raises a second unhandled exception.
                System.Diagnostics.Debug.WriteLine(e2);
            }
        }
    }
}
