using CheckDrive.View.Controls;

namespace CheckDrive.View.Notifications;

/// <summary>
/// Interaction logic for DefaultNotification.xaml
/// </summary>
public partial class DefaultNotification : BaseNotification
{
    /// <summary>
    /// Code-behind only loads the notification's XAML.
    /// </summary>
    public DefaultNotification() => InitializeComponent();
}
