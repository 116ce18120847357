/*
 * A Button subclass whose nine dependency properties carry a text, hover foreground and background
 * brushes, two ImageSource values named active and inactive, a text flag, an orientation, and an
 * image height and width. Unlike the other image buttons, its images are ImageSource values rather
 * than UserControl elements, and it adds a hover background. The CLR properties only forward to
 * GetValue and SetValue, and no code in the class reads them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CheckDrive_WPF.Controls
{
    public class ImageButton : Button
    {
        #region Variables

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string),
                                                               typeof(ImageButton), new PropertyMetadata(null));

        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(Brush),
                                                               typeof(ImageButton), new PropertyMetadata(null));

        /// <summary>
        /// Null by default; no fallback to Background is computed here.
        /// </summary>
        public static readonly DependencyProperty HoverBackgroundProperty = DependencyProperty.Register("HoverBackground", typeof(Brush),
                                                               typeof(ImageButton), new PropertyMetadata(null));

        /// <summary>
        /// ImageSource values are not elements, so one bitmap can be assigned to many buttons at
        /// once, which the UserControl-typed images do not allow.
        /// </summary>
        public static readonly DependencyProperty ActiveImageProperty = DependencyProperty.Register("ActiveImage", typeof(ImageSource),
                                                               typeof(ImageButton), new PropertyMetadata(null));
        public static readonly DependencyProperty InactiveImageProperty = DependencyProperty.Register("InactiveImage", typeof(ImageSource),
                                                               typeof(ImageButton), new PropertyMetadata(null));
        /// <summary>
        /// Defaults to false and is never updated from Text, so the two can disagree.
        /// </summary>
        public static readonly DependencyProperty HasTextProperty = DependencyProperty.Register("HasText", typeof(bool),
                                                               typeof(ImageButton), new PropertyMetadata(false));
        public static readonly DependencyProperty ButtonOrientationProperty = DependencyProperty.Register("ButtonOrientation", typeof(System.Windows.Controls.Orientation),
                                                               typeof(ImageButton), new PropertyMetadata(System.Windows.Controls.Orientation.Horizontal));

        /// <summary>
        /// The (double) cast is required: an int default would fail Register's check that the
        /// default matches the property type.
        /// </summary>
        public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double),
                                                              typeof(ImageButton), new PropertyMetadata((double)0));

        public static readonly DependencyProperty ImageWidthProperty = DependencyProperty.Register("ImageWidth", typeof(double),
                                                               typeof(ImageButton), new PropertyMetadata((double)0));
        #endregion

        #region Properties
        /// <summary>
        /// Bindings, styles and animations go straight through the dependency property and bypass
        /// these wrappers, so keep the wrappers free of extra logic.
        /// </summary>
        public string Text
        {
            get { return (string)this.GetValue(ImageButton.TextProperty); }
            set { this.SetValue(ImageButton.TextProperty, value); }
        }

        public Brush HoverForeground
        {
            get { return (Brush)this.GetValue(ImageButton.HoverForegroundProperty); }
            set { this.SetValue(ImageButton.HoverForegroundProperty, value); }
        }

        public Brush HoverBackground
        {
            get { return (Brush)this.GetValue(ImageButton.HoverBackgroundProperty); }
            set { this.SetValue(ImageButton.HoverBackgroundProperty, value); }
        }

        public ImageSource ActiveImage
        {
            get { return (ImageSource)this.GetValue(ImageButton.ActiveImageProperty); }
            set { this.SetValue(ImageButton.ActiveImageProperty, value); }
        }

        public ImageSource InactiveImage
        {
            get { return (ImageSource)this.GetValue(ImageButton.InactiveImageProperty); }
            set { this.SetValue(ImageButton.InactiveImageProperty, value); }
        }

        public bool HasText
        {
            get { return (bool)this.GetValue(ImageButton.HasTextProperty); }
            set { this.SetValue(ImageButton.HasTextProperty, value); }
        }

        public System.Windows.Controls.Orientation ButtonOrientation
        {
            get { return (System.Windows.Controls.Orientation)this.GetValue(ImageButton.ButtonOrientationProperty); }
            set { this.SetValue(ImageButton.ButtonOrientationProperty, value); }
        }

        public double ImageHeight
        {
            get { return (double)this.GetValue(ImageButton.ImageHeightProperty); }
            set { this.SetValue(ImageButton.ImageHeightProperty, value); }
        }

        public double ImageWidth
        {
            get { return (double)this.GetValue(ImageButton.ImageWidthProperty); }
            set { this.SetValue(ImageButton.ImageWidthProperty, value); }
        }

        #endregion

        /// <summary>
        /// No default style key is overridden, so unless a style targets this type, the control is
        /// drawn with Button's theme style.
        /// </summary>
        public ImageButton()
        {
        }
    }
}
