/*
 * A CheckBox subclass that adds six dependency properties for a style or template to bind: a
 * caption, a hover brush, two UserControl images named for active and inactive states, a text flag
 * and an orientation. Each CLR property is a thin wrapper over GetValue and SetValue. No code in
 * the class reads these values, registers change callbacks or coerces them, so every visual effect
 * of them depends on XAML outside this class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CheckDrive_WPF.Controls
{
    public class CheckboxImageButton : CheckBox
    {
        /// <summary>
        /// Registered with a null default and no change callback, so setting Text runs no code here
        /// and leaves HasText untouched.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string),
                                                               typeof(CheckboxImageButton), new PropertyMetadata(null));

        public static readonly DependencyProperty HoverForegroundProperty = DependencyProperty.Register("HoverForeground", typeof(Brush),
                                                               typeof(CheckboxImageButton), new PropertyMetadata(null));

        /// <summary>
        /// The value is a UserControl instance rather than an image source, and a WPF element can
        /// have only one visual parent at a time, so two buttons should not share the same
        /// instance.
        /// </summary>
        public static readonly DependencyProperty ActiveImageProperty = DependencyProperty.Register("ActiveImage", typeof(UserControl),
                                                               typeof(CheckboxImageButton), new PropertyMetadata(null));
        public static readonly DependencyProperty InactiveImageProperty = DependencyProperty.Register("InactiveImage", typeof(UserControl),
                                                               typeof(CheckboxImageButton), new PropertyMetadata(null));
        /// <summary>
        /// Defaults to false and is not derived from Text; callers that set Text must set this flag
        /// themselves.
        /// </summary>
        public static readonly DependencyProperty HasTextProperty = DependencyProperty.Register("HasText", typeof(bool),
                                                               typeof(CheckboxImageButton), new PropertyMetadata(false));

        public static readonly DependencyProperty ButtonOrientationProperty = DependencyProperty.Register("ButtonOrientation", typeof(System.Windows.Controls.Orientation),
                                                               typeof(CheckboxImageButton), new PropertyMetadata(System.Windows.Controls.Orientation.Horizontal));

        /// <summary>
        /// Bindings and styles write the dependency property directly without calling this setter,
        /// so any logic added to these wrappers would be skipped.
        /// </summary>
        public string Text
        {
            get { return (string)this.GetValue(CheckboxImageButton.TextProperty); }
            set { this.SetValue(CheckboxImageButton.TextProperty, value); }
        }

        public Brush HoverForeground
        {
            get { return (Brush)this.GetValue(CheckboxImageButton.HoverForegroundProperty); }
            set { this.SetValue(CheckboxImageButton.HoverForegroundProperty, value); }
        }

        public UserControl ActiveImage
        {
            get { return (UserControl)this.GetValue(CheckboxImageButton.ActiveImageProperty); }
            set { this.SetValue(CheckboxImageButton.ActiveImageProperty, value); }
        }

        public UserControl InactiveImage
        {
            get { return (UserControl)this.GetValue(CheckboxImageButton.InactiveImageProperty); }
            set { this.SetValue(CheckboxImageButton.InactiveImageProperty, value); }
        }

        public bool HasText
        {
            get { return (bool)this.GetValue(CheckboxImageButton.HasTextProperty); }
            set { this.SetValue(CheckboxImageButton.HasTextProperty, value); }
        }

        public System.Windows.Controls.Orientation ButtonOrientation
        {
            get { return (System.Windows.Controls.Orientation)this.GetValue(CheckboxImageButton.ButtonOrientationProperty); }
            set { this.SetValue(CheckboxImageButton.ButtonOrientationProperty, value); }
        }

        public CheckboxImageButton()
        {
        }
    }
}
