using System;
using System.Threading;
using System.Windows;

namespace CheckDrive_WPF.Utils
{
    /// <summary>
    /// The first instance creates a named event and waits on it. Later instances signal it and
    /// exit, which brings the first instance's main window forward.
    /// </summary>
    static public class WpfSingleInstance
    {

        /// <summary>
        ///   Checks whether a named event for this application already exists.
        /// </summary>
        /// <param name="name">uniquely identifying string of the application</param>
        /// <returns>True - if the instance already exists. False - if it doesn't exist.</returns>
        static public bool IsSet(string name)
        {
            // The name is used as-is for the system event, so every instance must pass the same
            // string.
            var uniquePerUserApplicationName = name;

            // OpenExisting throws when no event has this name. Any exception counts as "not
            // running".
            var notAlreadyExists = false;
            try
            {
                // throw an exception if this already exists
                EventWaitHandle.OpenExisting(uniquePerUserApplicationName).Dispose();
            }
            catch
            {
                notAlreadyExists = true;
            }

            return !notAlreadyExists;
        }

        /// <summary>
        /// Must run before the main window opens, because a second instance exits the process here.
        /// </summary>
        static public void Make(string name, Application app)
        {
            EventWaitHandle ewh = null;
            var uniquePerUserApplicationName = name;

            var notAlreadyExists = false;
            try
            {
                // throw an exception if this already exists
                ewh = EventWaitHandle.OpenExisting(uniquePerUserApplicationName);
            }
            catch
            {
                notAlreadyExists = true;
            }

            if (notAlreadyExists)
            {
                // name does not already exist, thus, this is the first version of this application to run
                ewh = new EventWaitHandle(false, EventResetMode.AutoReset, uniquePerUserApplicationName);

                // Register callback, this will receive the notification that signals this event, and call it
                ThreadPool.RegisterWaitForSingleObject(ewh, BringMainWindowToFront,
                    app, -1, false);

                ewh.Close();
            }
            else
            {
                // signal the already running instance and terminate
                ewh.Set();
                // Exit code 0, so a second start is not reported as a failure.
                Environment.Exit(0);
            }
        }

        // the outside world can set us as the foreground window on a new attempt to load.
        private static void BringMainWindowToFront(Object state, bool timedOut)
        {

            // The Application handed to Make.
            var app = (Application)state;

            //http://stackoverflow.com/questions/3887862/handling-event-fired-from-a-different-thread-c-sharp-wpf
            //http://stackoverflow.com/questions/673645/how-to-invoke-a-function-on-a-wpf-user-control
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (Application.Current.MainWindow != null)
                {
                    app.Dispatcher.BeginInvoke(new activate(() =>
                    {
                        // Restore first; activating a minimized window would leave it minimized.
                        if (Application.Current.MainWindow.WindowState == WindowState.Minimized)
                            Application.Current.MainWindow.WindowState = WindowState.Normal;

                        //One assumes that people who click on the second instance of the app mean that it is the foreground window.
                        Application.Current.MainWindow.Activate();
                    }));
                }

            }));
        }

        private delegate void activate();
    }
}
