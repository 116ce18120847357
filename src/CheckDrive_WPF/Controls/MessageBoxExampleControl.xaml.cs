/*
 * A user control whose read-only properties report the current state of a checkbox and a text box
 * declared in its XAML, read live on each access.
 */
using System.Windows;
using System.Windows.Controls;
using AbGui;

namespace CheckDrive_WPF.Controls
{
    /// <summary>
    /// Interaction logic for MessageBoxExampleControl.xaml
    /// </summary>
    public partial class MessageBoxExampleControl : UserControl
    {
        #region Properties

        /// <summary>
        /// Nullable because IsChecked is three-state; null means indeterminate.
        /// </summary>
        public bool? Checked { get { return checkBox1.IsChecked; } }

        public string Text { get { return textBox1.Text; } }
        #endregion

        public MessageBoxExampleControl()
        {
            this.InitializeComponent();
        }
    }
}
