/*
 * Declares two attached properties, a bool ShowBadge defaulting to false and a Thickness
 * BadgeMargin defaulting to zero, which any element can carry for its style or template to read.
 */
using System.Windows;

namespace CheckDrive.View.Extensions;

public static class BadgeManager
{
    /// <summary>
    /// No change callback is registered, so setting it has an effect only where something binds to
    /// or triggers on it.
    /// </summary>
    public static readonly DependencyProperty ShowBadgeProperty = DependencyProperty.RegisterAttached("ShowBadge", typeof(bool), typeof(BadgeManager), new PropertyMetadata(false));

    public static bool GetShowBadge(DependencyObject obj) => (bool)obj.GetValue(ShowBadgeProperty);

    public static void SetShowBadge(DependencyObject obj, bool value) => obj.SetValue(ShowBadgeProperty, value);

    public static readonly DependencyProperty BadgeMarginProperty = DependencyProperty.RegisterAttached("BadgeMargin", typeof(Thickness), typeof(BadgeManager), new PropertyMetadata(new Thickness(0)));

    public static Thickness GetBadgeMargin(DependencyObject obj) => (Thickness)obj.GetValue(BadgeMarginProperty);

    public static void SetBadgeMargin(DependencyObject obj, Thickness value) => obj.SetValue(BadgeMarginProperty, value);
}
