/*
 * A ProgressBar subclass that adds one string dependency property, PostText; value, range and
 * animation stay with the base class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CheckDrive_WPF.Controls
{
    public class RadialProgressBar : ProgressBar
    {
        #region Fields

        public static readonly DependencyProperty PostTextProperty;

        #endregion

        #region Properties

        public string PostText
        {
            get { return (string)GetValue(PostTextProperty); }
            set { SetValue(PostTextProperty, value); }
        }

        #endregion
        #region Ctor

        static RadialProgressBar()
        {
            // Registered without metadata, so the default is null and changes trigger no callback;
            // the static constructor makes sure this runs before any instance exists.
            PostTextProperty = DependencyProperty.Register("PostText", typeof(string), typeof(RadialProgressBar));
        }

        public RadialProgressBar()
        {
        }
        #endregion
    }
}
