using System.Windows.Controls;
using System.Windows.Data;

namespace CheckDrive_WPF.Controls
{
    /// <summary>
    /// A button that reads OK in the application's language.
    /// </summary>
    public class OkayButton : Button
    {
        public OkayButton()
        {
            SetBinding(ContentProperty, new Binding(nameof(CheckDrive_WPF.Language.MsgBox_OK)) { Source = CheckDrive_WPF.Language.Instance });
        }
    }
}
