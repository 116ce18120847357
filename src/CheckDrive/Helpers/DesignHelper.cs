using System;
using System.ComponentModel;
using System.Windows;

namespace CheckDrive.Helpers
{
    public static class DesignHelper
    {
        /// <summary>
        /// Gets a value indicating whether the control is in design mode (running in Blend or Visual Studio).
        /// </summary>
        public static bool IsInDesignMode()
        {
            // Returns false whenever no main window exists yet. A failed check counts as design
            // mode.
            if (Application.Current.MainWindow != null)
            {
                try
                {
                    return DesignerProperties.GetIsInDesignMode(Application.Current.MainWindow);
                }
                catch (Exception)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
