// Stand-in for the maker's AbDefault library: the tip screen, which advertises the full
// version. A plain window that lists the four features the program names.
using System.Windows;
using System.Windows.Controls;
using AbLanguage.Interface;
using AlbeLix.Models;

namespace AbDefault.Model.TipScreen
{
    public class TipScreenParameter
    {
        public AppInformation AppInformation { get; set; }
        public ILanguage Language { get; set; }
        public string Feature1Key { get; set; }
        public string Feature2Key { get; set; }
        public string Feature3Key { get; set; }
        public string Feature4Key { get; set; }
        public string Feature1DescriptionKey { get; set; }
        public string Feature2DescriptionKey { get; set; }
        public string Feature3DescriptionKey { get; set; }
        public string Feature4DescriptionKey { get; set; }
        public string Feature1IconKey { get; set; }
        public string Feature2IconKey { get; set; }
        public string Feature3IconKey { get; set; }
        public string Feature4IconKey { get; set; }
        public string OptionalNoThanksCaptionKey { get; set; }
    }
}

namespace AbDefault
{
    using AbDefault.Model.TipScreen;

    internal class TipScreenWindow : Window
    {
        public TipScreenWindow(TipScreenParameter parameter)
        {
            Title = parameter.AppInformation?.Title;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;

            var panel = new StackPanel { Margin = new Thickness(20) };
            AddFeature(panel, parameter, parameter.Feature1IconKey, parameter.Feature1Key, parameter.Feature1DescriptionKey);
            AddFeature(panel, parameter, parameter.Feature2IconKey, parameter.Feature2Key, parameter.Feature2DescriptionKey);
            AddFeature(panel, parameter, parameter.Feature3IconKey, parameter.Feature3Key, parameter.Feature3DescriptionKey);
            AddFeature(panel, parameter, parameter.Feature4IconKey, parameter.Feature4Key, parameter.Feature4DescriptionKey);

            var close = new Button
            {
                Content = parameter.Language?.GetTranslation(parameter.OptionalNoThanksCaptionKey),
                HorizontalAlignment = HorizontalAlignment.Right,
                Padding = new Thickness(10, 4, 10, 4)
            };
            close.Click += (s, e) => Close();
            panel.Children.Add(close);
            Content = panel;
        }

        private static void AddFeature(Panel panel, TipScreenParameter parameter, string iconKey, string titleKey, string descriptionKey)
        {
            var row = new DockPanel { Margin = new Thickness(0, 0, 0, 12), MaxWidth = 480 };
            var icon = new ContentControl { Width = 32, Height = 32, Margin = new Thickness(0, 0, 10, 0) };
            icon.SetResourceReference(ContentControl.ContentTemplateProperty, iconKey);
            DockPanel.SetDock(icon, Dock.Left);
            row.Children.Add(icon);

            var text = new StackPanel();
            text.Children.Add(new TextBlock { Text = parameter.Language?.GetTranslation(titleKey), FontWeight = FontWeights.Bold });
            text.Children.Add(new TextBlock { Text = parameter.Language?.GetTranslation(descriptionKey), TextWrapping = TextWrapping.Wrap });
            row.Children.Add(text);
            panel.Children.Add(row);
        }
    }
}
