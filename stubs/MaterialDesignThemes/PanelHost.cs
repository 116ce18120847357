// Stand-in for the MaterialDesignThemes package: the panel host of its XAML namespace, a plain
// content control.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    public class PanelHost : ContentControl
    {
    }
}
