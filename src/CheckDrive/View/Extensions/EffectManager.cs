/*
 * Defines two attached properties, BorderEffect and ContentEffect, that any element can carry.
 * They are typed as object and default to null. Nothing here reads them or applies them; they only
 * hold a value for styles and bindings to set and read on the elements.
 */
using System.Windows;

namespace CheckDrive.View.Extensions
{
    public static class EffectManager
    {
        public static readonly DependencyProperty BorderEffectProperty = DependencyProperty.RegisterAttached("BorderEffect", typeof(object), typeof(EffectManager), new PropertyMetadata(null));

        public static object GetBorderEffect(DependencyObject obj)
        {
            return obj.GetValue(BorderEffectProperty);
        }

        public static void SetBorderEffect(DependencyObject obj, object value)
        {
            obj.SetValue(BorderEffectProperty, value);
        }

        public static readonly DependencyProperty ContentEffectProperty = DependencyProperty.RegisterAttached("ContentEffect", typeof(object), typeof(EffectManager), new PropertyMetadata(null));

        public static object GetContentEffect(DependencyObject obj)
        {
            return obj.GetValue(ContentEffectProperty);
        }

        public static void SetContentEffect(DependencyObject obj, object value)
        {
            obj.SetValue(ContentEffectProperty, value);
        }
    }
}
