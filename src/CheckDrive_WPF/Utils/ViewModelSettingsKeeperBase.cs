using System.Diagnostics;
using AbSettings;
using AlbeLix.ViewModels;
using System;

namespace CheckDrive_WPF.Utils
{
    /// <summary>
    /// This class is useful as a ViewModel base which is especially created for SettingsKeeper entry listener / writer access 
    /// </summary>
    /// <remarks>
    /// Via the StackFrame it gets the Calling methodname which needs to be the properyname. 
    /// It removes the first 4 letters of the methodname which need to be "set_"
    /// </remarks>
    public class ViewModelSettingsKeeperBase : BaseViewModel
    {
        /// <summary>
        /// Invokes the PropertyChanged Event for an string parameter
        /// </summary>
        /// <param name="value">new variablevalue gets used for write and dispatching</param>
        public void InvokeSkPropertyChanged(string value)
        {
            try
            {
                // Must be called directly from the property's setter, or the name comes from the
                // wrong method.
                var property = GetPropertyName();
                var propInf = this.GetType().GetProperty(property);

                // Only a string-typed property is written to SK. Others only raise the
                // notification.
                if (propInf.PropertyType == typeof(string))//string or enum
                {
                    G.Sk.SetEntry(property, value);
                }

                G.log(propInf.GetValue(this, null)?.ToString());

                // Listeners are notified after the value is stored.
                InvokePropertyChanged(property);
            }
            catch (Exception ex)
            {
                // Failures, such as an unknown property name, are reported and not rethrown, so
                // the setter never throws.
                C.ReportBug(ex);
            }
        }

        /// <summary>
        /// Invokes the PropertyChanged Event for an bool deriviative parameter
        /// </summary>
        /// <param name="value">new variablevalue gets used for write and dispatching</param>
        public void InvokeSkPropertyChanged(bool value)
        {
            try
            {
                var property = GetPropertyName();

                var type = this.GetType().GetProperty(property).PropertyType;

                // Only a property declared exactly as bool is written.
                if (type == typeof(bool))//bool or derived
                {
                    G.Sk.SetEntry(property, value);
                }

                InvokePropertyChanged(property);
            }
            catch (Exception ex)
            {
                C.ReportBug(ex);
            }
        }

        /// <summary>
        /// Invokes the PropertyChanged Event for an int deriviative parameter
        /// </summary>
        /// <param name="value">new variablevalue gets used for write and dispatching</param>
        public void InvokeSkPropertyChanged(int value)
        {
            try
            {
                var property = GetPropertyName();

                var type = this.GetType().GetProperty(property).PropertyType;

                // Only a property declared exactly as int is written.
                if (type == typeof(int))//int or derived
                {
                    G.Sk.SetEntry(property, value);
                }

                InvokePropertyChanged(property);
            }
            catch (Exception ex)
            {
                C.ReportBug(ex);
            }
        }

        /// <summary>
        /// gets StackFrame , second entry the outer method, in the setter, then .Remove(0, 4); </summary>
        /// <returns>MethodName, remove 4 first chars.</returns>
        public String GetPropertyName()
        {
            // Frame 0 is this method, 1 the InvokeSk or GetSk method, 2 the property accessor. For
            // example, "set_Level" gives "Level". Names shorter than 4 characters make Remove
            // throw.
            return new StackFrame(2).GetMethod().Name.Remove(0, 4);
        }

        /// <summary>
        /// gets the value out of SettingsKeeper
        /// </summary>
        /// <returns>Value out of SK from the member that got called</returns>
        public object GetSkValue()
        {
            // Must be called directly from the property's getter. The default is an empty string.
            return G.Sk.GetValue(GetPropertyName(), String.Empty);
        }

        /// <summary>
        /// gets the value out of SettingsKeeper
        /// </summary>
        /// <param name="defaultValue">returns default value if there is no value for key in SK </param>
        /// <returns>Value out of SK from the member that got called</returns>
        public String GetSkValue(string defaultValue)
        {
            return G.Sk.GetValue(GetPropertyName(), defaultValue);
        }

        /// <summary>
        /// gets the value out of SettingsKeeper
        /// </summary>
        /// <param name="defaultValue">returns default value if there is no value for key in SK </param>
        /// <returns>Value out of SK from the member that got called</returns>
        public bool GetSkValue(bool defaultValue)
        {
            return G.Sk.GetValue(GetPropertyName(), defaultValue);
        }

        /// <summary>
        /// gets the value out of SettingsKeeper
        /// </summary>
        /// <param name="defaultValue">returns default value if there is no value for key in SK </param>
        /// <returns>Value out of SK from the member that got called</returns>
        public int GetSkValue(int defaultValue)
        {
            return G.Sk.GetValue(GetPropertyName(), defaultValue);
        }
    }
}
