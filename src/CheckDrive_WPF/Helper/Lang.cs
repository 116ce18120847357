using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace CheckDrive_WPF.Helper
{
    /// <summary>
    /// The text of the key, bound to the application's texts so that it follows the language.
    /// </summary>
    public class Lang : MarkupExtension
    {
        public string Key { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new Binding(Key) { Source = Language.Instance, Mode = BindingMode.OneWay }.ProvideValue(serviceProvider);
        }
    }
}
