/*
 * Adds an attached SmoothValue property. Whenever it changes, the target ProgressBar's Value is
 * animated from the old number to the new one instead of jumping.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CheckDrive_WPF.Utils
{
    /** \brief  attached property to animate ProgressBar values
     * usage
        <Window xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
        xmlns:prg="clr-namespace:CheckDrive_WPF.Utils">
        <ProgressBar Width="80" Height="20" prg:ProgressBarSmoother.SmoothValue="50" />

    */
    public class ProgressBarSmoother
    {
        /// <summary>
        /// The default is 0, so the first value set animates up from 0.
        /// </summary>
        public static readonly DependencyProperty SmoothValueProperty = DependencyProperty.RegisterAttached("SmoothValue", typeof(Double), typeof(ProgressBarSmoother), new PropertyMetadata(0.0, OnSmoothValueChanged));
        public static double GetSmoothValue(DependencyObject obj)
        {
            return (double)obj.GetValue(SmoothValueProperty);
        }
        public static void SetSmoothValue(DependencyObject obj, double value)
        {
            obj.SetValue(SmoothValueProperty, value);
        }
        private static void OnSmoothValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The target must be a ProgressBar. Compose adds the new animation without dropping a
            // running one. The animation holds its end value, so setting Value directly afterwards
            // has no visible effect.
            var anim = new DoubleAnimation((double)e.OldValue, (double)e.NewValue, new Duration(new TimeSpan(0, 0, 0, 0, 250))); // 250ms animation
            ((d as ProgressBar)).BeginAnimation(ProgressBar.ValueProperty, anim, HandoffBehavior.Compose);
        }
    }
}
