/*
 * Declares attached properties that let a button's style or template read per-instance glyph
 * settings (content, dock side, margin, width, height) and a text style from the element they are
 * set on. Each Get and Set pair wraps GetValue and SetValue on the given object, and no property
 * registers a change callback, so values take effect only where a template binds to them.
 */
using System.Windows;
using System.Windows.Controls;

namespace CheckDrive.View.Extensions;

public static class ButtonManager
{
    /// <summary>
    /// Typed as object with a null default, so any content can be stored, not only a DataTemplate.
    /// </summary>
    public static readonly DependencyProperty GlyphTemplateProperty = DependencyProperty.RegisterAttached("GlyphTemplate", typeof(object), typeof(ButtonManager), new PropertyMetadata(null));

    public static object GetGlyphTemplate(DependencyObject obj) => obj.GetValue(GlyphTemplateProperty);

    public static void SetGlyphTemplate(DependencyObject obj, object value) => obj.SetValue(GlyphTemplateProperty, value);

    /// <summary>
    /// Elements that never set it read Dock.Left.
    /// </summary>
    public static readonly DependencyProperty GlyphDockProperty = DependencyProperty.RegisterAttached("GlyphDock", typeof(Dock), typeof(ButtonManager), new PropertyMetadata(Dock.Left));

    public static Dock GetGlyphDock(DependencyObject obj) => (Dock)obj.GetValue(GlyphDockProperty);

    public static void SetGlyphDock(DependencyObject obj, Dock value) => obj.SetValue(GlyphDockProperty, value);


    /// <summary>
    /// Defaults to a uniform 4 on all sides.
    /// </summary>
    public static readonly DependencyProperty GlyphMarginProperty = DependencyProperty.RegisterAttached("GlyphMargin", typeof(Thickness), typeof(ButtonManager), new PropertyMetadata(new Thickness(4)));

    public static Thickness GetGlyphMargin(DependencyObject obj) => (Thickness)obj.GetValue(GlyphMarginProperty);

    public static void SetGlyphMargin(DependencyObject obj, Thickness value) => obj.SetValue(GlyphMarginProperty, value);


    /// <summary>
    /// Both glyph sizes default to 12.0; the literal must be a double, since PropertyMetadata
    /// rejects an int default for a double property.
    /// </summary>
    public static readonly DependencyProperty GlyphWidthProperty = DependencyProperty.RegisterAttached("GlyphWidth", typeof(double), typeof(ButtonManager), new PropertyMetadata(12.0));

    public static double GetGlyphWidth(DependencyObject obj) => (double)obj.GetValue(GlyphWidthProperty);

    public static void SetGlyphWidth(DependencyObject obj, double value) => obj.SetValue(GlyphWidthProperty, value);


    public static readonly DependencyProperty GlyphHeightProperty = DependencyProperty.RegisterAttached("GlyphHeight", typeof(double), typeof(ButtonManager), new PropertyMetadata(12.0));

    public static double GetGlyphHeight(DependencyObject obj) => (double)obj.GetValue(GlyphHeightProperty);

    public static void SetGlyphHeight(DependencyObject obj, double value) => obj.SetValue(GlyphHeightProperty, value);


    /// <summary>
    /// Null by default, meaning no style is supplied.
    /// </summary>
    public static readonly DependencyProperty TextStyleProperty = DependencyProperty.RegisterAttached("TextStyle", typeof(Style), typeof(ButtonManager), new PropertyMetadata(null));

    public static Style GetTextStyle(DependencyObject obj) => (Style)obj.GetValue(TextStyleProperty);

    public static void SetTextStyle(DependencyObject obj, Style value) => obj.SetValue(TextStyleProperty, value);
}
