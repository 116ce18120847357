using System.Windows;

namespace CheckDrive_WPF.Helper {
    /// <summary>
    /// Freezable, so when declared as a resource it still receives the inherited DataContext,
    /// letting bindings outside the visual tree reach data through Data.
    /// </summary>
    public class BindingProxy : Freezable {
        #region Overrides of Freezable

        /// <summary>
        /// Freezable cloning calls this, so it must create this exact type.
        /// </summary>
        protected override Freezable CreateInstanceCore() {
            return new BindingProxy();
        }

        #endregion

        public object Data {
            get { return GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Data.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof (object), typeof (BindingProxy), new UIPropertyMetadata(null));
    }
}
