/*
 * A Button subclass that holds only bindable state: nine dependency properties for a title, a
 * text, a hover brush, a normal and a hover UserControl image, a text flag, an orientation, and an
 * image height and width. Each CLR property forwards to GetValue or SetValue on its own key. The
 * class contains no behaviour, so how these values look and react on hover is decided entirely by
 * whatever style or template binds to them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CheckDrive_WPF.Controls
{
    public class GenericImageButton : Button
    {
        #region Variables

        /// <summary>
        /// Title and Text are separate properties with the same null default, and nothing here
        /// copies one into the other.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string),
                                                               typeof(GenericImageButton), new PropertyMetadata(null));

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string),
                                                               typeof(GenericImageButton), new PropertyMetadata(null));

        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(Brush),
                                                               typeof(GenericImageButton), new PropertyMetadata(null));
        /// <summary>
        /// Both images are UserControl instances, and an element can sit under only one visual
        /// parent at a time, so each button needs its own instances.
        /// </summary>
        public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(UserControl),
                                                               typeof(GenericImageButton), new PropertyMetadata(null));
        public static readonly DependencyProperty HoverImageProperty = DependencyProperty.Register("HoverImage", typeof(UserControl),
                                                               typeof(GenericImageButton), new PropertyMetadata(null));

        /// <summary>
        /// HasText is a plain flag that defaults to false, independent of whether Text or Title
        /// holds a value.
        /// </summary>
        public static readonly DependencyProperty HasTextProperty = DependencyProperty.Register("HasText", typeof(bool),
                                                               typeof(GenericImageButton), new PropertyMetadata(false));

        public static readonly DependencyProperty ButtonOrientationProperty = DependencyProperty.Register("ButtonOrientation", typeof(System.Windows.Controls.Orientation),
                                                               typeof(GenericImageButton), new PropertyMetadata(System.Windows.Controls.Orientation.Horizontal));

        /// <summary>
        /// The default must be boxed as a double: passing the literal 0 would box an int, and
        /// Register throws when the default value's type does not match the property type.
        /// </summary>
        public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double),
                                                               typeof(GenericImageButton), new PropertyMetadata((double)0));

        /// <summary>
        /// Like ImageHeight, this defaults to zero and has no validate callback, so the property
        /// itself accepts negative or NaN values.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty = DependencyProperty.Register("ImageWidth", typeof(double),
                                                               typeof(GenericImageButton), new PropertyMetadata((double)0));

        #endregion

        #region Properties

        public string Title
        {
            get { return (string)this.GetValue(GenericImageButton.TitleProperty); }
            set { this.SetValue(GenericImageButton.TitleProperty, value); }
        }

        public string Text
        {
            get { return (string)this.GetValue(GenericImageButton.TextProperty); }
            set { this.SetValue(GenericImageButton.TextProperty, value); }
        }

        public Brush HoverForeground
        {
            get { return (Brush)this.GetValue(GenericImageButton.HoverForegroundProperty); }
            set { this.SetValue(GenericImageButton.HoverForegroundProperty, value); }
        }

        public UserControl Image
        {
            get { return (UserControl)this.GetValue(GenericImageButton.ImageProperty); }
            set { this.SetValue(GenericImageButton.ImageProperty, value); }
        }

        public UserControl HoverImage
        {
            get { return (UserControl)this.GetValue(GenericImageButton.HoverImageProperty); }
            set { this.SetValue(GenericImageButton.HoverImageProperty, value); }
        }

        public bool HasText
        {
            get { return (bool)this.GetValue(GenericImageButton.HasTextProperty); }
            set { this.SetValue(GenericImageButton.HasTextProperty, value); }
        }

        public System.Windows.Controls.Orientation ButtonOrientation
        {
            get { return (System.Windows.Controls.Orientation)this.GetValue(GenericImageButton.ButtonOrientationProperty); }
            set { this.SetValue(GenericImageButton.ButtonOrientationProperty, value); }
        }

        public double ImageHeight
        {
            get { return (double)this.GetValue(GenericImageButton.ImageHeightProperty); }
            set { this.SetValue(GenericImageButton.ImageHeightProperty, value); }
        }

        public double ImageWidth
        {
            get { return (double)this.GetValue(GenericImageButton.ImageWidthProperty); }
            set { this.SetValue(GenericImageButton.ImageWidthProperty, value); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The empty constructor overrides no metadata, so the default style key inherited from
        /// Button stays in place.
        /// </summary>
        public GenericImageButton()
        {
        }
        #endregion
    }
}
