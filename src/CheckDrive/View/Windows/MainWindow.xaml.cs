/*
 * Code-behind of the main window; it only loads its XAML.
 */
using System.Windows;

namespace CheckDrive.View.Windows
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
