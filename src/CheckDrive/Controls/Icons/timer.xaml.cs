/*
 * WPF user control code-behind whose constructor only loads the control's markup-defined content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;

namespace CheckDrive.Controls.Icons
{
    /// <summary>
    /// Interactionlogic for Timer.xaml
    /// </summary>
    public partial class Timer : UserControl
    {
        public Timer()
        {
            // Without this call, the markup's elements are never built and the control stays
            // empty.
            InitializeComponent();
        }
    }
}
