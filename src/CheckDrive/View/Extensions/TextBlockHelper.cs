/*
 * Adds two attached features to text elements. The first is TextCase, which rewrites a
 * TextBlock's, FormattedTextBlock's or Run's text in place and rewrites it again whenever the text
 * changes. The second is trim detection. It watches a TextBlock's width changes, measures the text
 * with FormattedText, publishes the read-only IsTrimmed flag and can put the full text into a
 * tooltip. AutoToolTipWhenTrimmed is inherited down the element tree and turns detection on for
 * each TextBlock that receives it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using AbGui.Controls.TextBlocks;
using AbGui.Enums;

namespace CheckDrive.View.Extensions
{
    /// <summary>
    ///     Provides functionality for detecting text trimming and application of TextCase.
    /// </summary>
    public static class TextBlockHelper
    {
        public static readonly DependencyProperty TextCaseProperty = DependencyProperty.RegisterAttached("TextCase", typeof(AbGui.Enums.TextCase), typeof(TextBlockHelper), new PropertyMetadata(AbGui.Enums.TextCase.Original, OnTextCaseChanged));

        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        [AttachedPropertyBrowsableForType(typeof(Run))]
        public static AbGui.Enums.TextCase GetTextCase(DependencyObject obj)
        {
            return (AbGui.Enums.TextCase)obj.GetValue(TextCaseProperty);
        }

        public static void SetTextCase(DependencyObject obj, AbGui.Enums.TextCase value)
        {
            obj.SetValue(TextCaseProperty, value);
        }

        private static void OnTextCaseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Do not use TextBlock.TextProperty directly since it cannot handle Inlines.
            DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(GetTextProperty(d), d.GetType());
            if (AbGui.Enums.TextCase.Original.Equals(e.NewValue))
            {
                descriptor.RemoveValueChanged(d, OnTextChanged); // Unsubscribe the event handler.
            }
            else
            {
                // Applies the case to the text already present. The hook below only sees later
                // changes.
                ApplyTextCase(d); // It should be applied manually at first time.
                // Removing before adding keeps one subscription, even when changing between two
                // case modes other than Original.
                descriptor.RemoveValueChanged(d, OnTextChanged); // One subscription, whatever the old case.
                descriptor.AddValueChanged(d, OnTextChanged); // Subscribe the event handler.
            }
        }

        private static void OnTextChanged(object sender, EventArgs e)
        {
            if (sender is not DependencyObject obj)
                return;
            ApplyTextCase(obj);
        }

        private static void ApplyTextCase(DependencyObject obj)
        {
            DependencyProperty targetProp = GetTextProperty(obj);
            AbGui.Enums.TextCase textCase = GetTextCase(obj);

            // Original leaves the text as it is.
            if (textCase == AbGui.Enums.TextCase.Original) return;

            string text = (string)obj.GetValue(targetProp);

            if (string.IsNullOrEmpty(text)) return;

            switch (textCase)
            {
                case AbGui.Enums.TextCase.AllLower:
                    text = text.ToLower();
                    break;
                case AbGui.Enums.TextCase.AllUpper:
                    text = text.ToUpper();
                    break;
                case AbGui.Enums.TextCase.Title:
                    // Lowercases first, because ToTitleCase leaves all-uppercase words alone. For
                    // example, "hELLO wORLD" becomes "hello world" and then "Hello World".
                    text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
                    break;
                default:
                    return;
            }

            // SetCurrentValue changes the shown value without replacing a binding or local value
            // on the text property.
            obj.SetCurrentValue(targetProp, text);
        }

        private static DependencyProperty GetTextProperty(DependencyObject obj)
        {
            // FormattedTextBlock is tested first, so it gets its own TextProperty instead of
            // falling through to the later checks.
            switch (obj is FormattedTextBlock)
            {
                case true:
                    return FormattedTextBlock.TextProperty;
            }

            switch (obj as TextBlock != null)
            {
                case true:
                    return TextBlock.TextProperty;
            }

            switch (obj as Run != null)
            {
                case true:
                    return Run.TextProperty;
                default:
                    throw new NotSupportedException(@"Object must be TextBlock or Run.");
            }
        }

        /// <summary>
        /// Turning this on hooks SizeChanged. Turning it off unhooks it.
        /// </summary>
        public static readonly DependencyProperty IsTrimDetectionEnabledProperty = DependencyProperty.RegisterAttached("IsTrimDetectionEnabled", typeof(bool), typeof(TextBlockHelper), new PropertyMetadata(false, OnIsTrimDetectionEnabledChanged));

        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static bool GetIsTrimDetectionEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsTrimDetectionEnabledProperty);
        }

        public static void SetIsTrimDetectionEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsTrimDetectionEnabledProperty, value);
        }

        /// <summary>
        /// Inherits, so setting it on a container reaches every descendant TextBlock.
        /// </summary>
        public static readonly DependencyProperty AutoToolTipWhenTrimmedProperty = DependencyProperty.RegisterAttached("AutoToolTipWhenTrimmed", typeof(bool), typeof(TextBlockHelper), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, OnAutoToolTipWhenTrimmedChanged));

        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static bool GetAutoToolTipWhenTrimmed(DependencyObject obj)
        {
            return (bool)obj.GetValue(AutoToolTipWhenTrimmedProperty);
        }

        public static void SetAutoToolTipWhenTrimmed(DependencyObject obj, bool value)
        {
            obj.SetValue(AutoToolTipWhenTrimmedProperty, value);
        }

        /// <summary>
        /// Registered read-only: only this class can set IsTrimmed, through the key.
        /// </summary>
        private static readonly DependencyPropertyKey _isTrimmedPropertyKey = DependencyProperty.RegisterAttachedReadOnly("IsTrimmed", typeof(bool), typeof(TextBlockHelper), new PropertyMetadata(false));
        public static readonly DependencyProperty IsTrimmedProperty = _isTrimmedPropertyKey.DependencyProperty;

        /// <summary>
        ///     Gets a value that indicates whether the text of the specified TextBlock is trimmed.
        /// </summary>
        /// <param name="obj">Source TextBlock</param>
        /// <returns><see langword="true"/> if trimmed; otherwise, <see langword="false"/>.</returns>
        [AttachedPropertyBrowsableForType(typeof(TextBlock))]
        public static bool GetIsTrimmed(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsTrimmedProperty);
        }

        /// <summary>
        /// An explicit empty text is never trimmed. It also returns false before arrange has run,
        /// because the actual size is not final yet. Omitted arguments default to the block's own
        /// Text, ActualWidth and ActualHeight.
        /// </summary>
        public static bool NeedsTrim(TextBlock textBlock, string text = null, double? maxWidth = null, double? maxHeight = null)
        {
            if (text == string.Empty)
                return false;

            if (!textBlock.IsArrangeValid)
                return false;

            text ??= textBlock.Text;
            maxWidth ??= textBlock.ActualWidth;
            maxHeight ??= textBlock.ActualHeight;

            Typeface typeface = new(
                textBlock.FontFamily,
                textBlock.FontStyle,
                textBlock.FontWeight,
                textBlock.FontStretch);

            FormattedText formattedText = new(
                text,
                Thread.CurrentThread.CurrentCulture,
                textBlock.FlowDirection,
                typeface,
                textBlock.FontSize,
                textBlock.Foreground,
                VisualTreeHelper.GetDpi(textBlock).PixelsPerDip);

            //Trim detection
            formattedText.MaxTextWidth = maxWidth.Value - textBlock.Padding.Left - textBlock.Padding.Right + 0.5;

            // MinWidth is the widest part that cannot be wrapped. If that part overflows, the text
            // is trimmed whatever the height.
            if (formattedText.MinWidth > formattedText.MaxTextWidth)
                return true;

            // Wrapped text counts as trimmed when it is at least 0.5 taller than the height left
            // after vertical padding.
            if (formattedText.Height - (maxHeight.Value - textBlock.Padding.Top - textBlock.Padding.Bottom) >= 0.5)
                return true;

            return false;
        }

        private static void OnIsTrimDetectionEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not TextBlock textBlock) return;

            if (e.NewValue.Equals(true))
                textBlock.SizeChanged += TextBlock_SizeChanged;
            else
                textBlock.SizeChanged -= TextBlock_SizeChanged;
        }

        private static void OnAutoToolTipWhenTrimmedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not TextBlock textBlock) return;

            // Only switches detection on. Clearing this property leaves detection running.
            if (e.NewValue.Equals(true))
                textBlock.SetValue(IsTrimDetectionEnabledProperty, true);
        }

        private static void DetectTextTrimmed(TextBlock textBlock)
        {
            // Without TextTrimming nothing can be cut, so IsTrimmed is forced to false and no
            // measuring is done.
            if (textBlock.TextTrimming == TextTrimming.None)
            {
                textBlock.SetValue(_isTrimmedPropertyKey, false);
                return; // Skip
            }

            // Runs the measure on the block's dispatcher at DataBind priority, and waits for its
            // result.
            bool currentTrimmed = textBlock.Dispatcher.Invoke(new Func<bool>(() => NeedsTrim(textBlock)), DispatcherPriority.DataBind);
            textBlock.SetValue(_isTrimmedPropertyKey, currentTrimmed);

            if (currentTrimmed && textBlock.GetValue(AutoToolTipWhenTrimmedProperty).Equals(true))
            {
                ToolTipService.SetToolTip(textBlock, textBlock.Text);
            }
            else
            {
                // Clears the tooltip only if it holds exactly the text, so a custom tooltip set
                // elsewhere survives.
                if (textBlock.Text == textBlock.ToolTip as string)
                {
                    ToolTipService.SetToolTip(textBlock, null);
                }
            }
        }

        private static void TextBlock_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Height-only changes are ignored. Detection reruns only when the width changes.
            if (!e.WidthChanged)
                return;

            DetectTextTrimmed(sender as TextBlock);
        }
    }
}
