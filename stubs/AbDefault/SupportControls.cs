// Stand-in for the maker's AbDefault library: the support controls offered under its XAML
// namespace. ScanControl advertises another product of the maker and stays an empty control.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://wpf.obrotia.de/abdefault/supportcontrols", "AbDefault.SupportControls")]

namespace AbDefault.SupportControls
{
    public class ScanControl : Control
    {
    }
}
