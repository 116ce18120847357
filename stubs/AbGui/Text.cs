// Stand-in for the maker's AbGui library: text case values and the formatted text block.
using System.Windows;
using System.Windows.Controls;

namespace AbGui.Enums
{
    public enum TextCase
    {
        Original,
        AllLower,
        AllUpper,
        Title
    }
}

namespace AbGui.Controls.TextBlocks
{
    /// <summary>
    /// A text block with a Text property of its own, shown as the block's text.
    /// </summary>
    public class FormattedTextBlock : TextBlock
    {
        public new static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(string), typeof(FormattedTextBlock),
            new PropertyMetadata(null, (d, e) => ((TextBlock)d).SetValue(TextBlock.TextProperty, e.NewValue)));

        public new string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }
    }
}
