/*
 * A Border that clips its child to the border's rounded corners. It can also force itself into a
 * circle. A single RectangleGeometry is reused as the child's Clip and is refreshed on every
 * render, on Loaded, and whenever Circular changes. In circular mode the user's own CornerRadius
 * is stashed in _oldCornerRadius and restored when the mode is switched off. The
 * _updatingCornerRadius flag tells the control's own radius writes apart from outside ones. Only
 * uniform corner radii are accepted, and a rounded border requires its child to have a zero
 * Margin.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CheckDrive.View.Controls
{
    public class ClippingBorder : Border
    {
        public static readonly DependencyProperty CircularProperty = DependencyProperty.Register(nameof(Circular), typeof(bool), typeof(ClippingBorder), new PropertyMetadata(false));

        public bool Circular
        {
            get { return (bool)GetValue(CircularProperty); }
            set { SetValue(CircularProperty, value); }
        }

        private object _oldClip;
        public override UIElement Child
        {
            get { return base.Child; }
            set
            {
                // Reassigning the same child returns early, so its stored clip value is not
                // overwritten with the clip this border applied.
                if (ReferenceEquals(Child, value))
                    return;

                // This prevents a child from being used in more than one border (also works with clipping)
                Child?.SetValue(ClipProperty, _oldClip);
                // Records the incoming child's local Clip before this border replaces it. The
                // stored value is written back onto that child when it is later swapped out.
                _oldClip = value?.ReadLocalValue(ClipProperty);
                base.Child = value;
            }
        }

        /// <summary>
        /// One shared geometry whose radius and size are rewritten in place each time the clip is
        /// applied.
        /// </summary>
        private readonly RectangleGeometry _clipRect = new RectangleGeometry();
        public ClippingBorder()
        {
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateCircular();
        }

        protected override void OnRender(DrawingContext dc)
        {
            // Applied on each render so that the clip follows the child's latest RenderSize.
            ApplyChildClip();
            base.OnRender(dc);
        }

        private System.Windows.CornerRadius? _oldCornerRadius;
        private bool _updatingCornerRadius;

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property == CornerRadiusProperty)
            {
                // An outside CornerRadius change while circular is remembered for later, and the
                // circular radius is put back. The flag keeps the control's own writes from
                // landing here.
                if (Circular && !_updatingCornerRadius)
                {
                    _oldCornerRadius = (System.Windows.CornerRadius)e.NewValue;
                    // Writing OldValue re-enters this handler with the flag set, so it falls
                    // through to the uniformity check.
                    InternalSetCornerRadius((System.Windows.CornerRadius)e.OldValue);
                }
                else if (!AllEqual(CornerRadius.TopLeft, CornerRadius.TopRight, CornerRadius.BottomRight, CornerRadius.BottomLeft))
                {
                    throw new System.NotSupportedException("Non-uniform CornerRadius is not supported at the moment.");
                }
            }
            else if (e.Property == CircularProperty)
            {
                UpdateCircular();
            }
        }

        private void InternalSetCornerRadius(System.Windows.CornerRadius cornerRadius)
        {
            _updatingCornerRadius = true;
            CornerRadius = cornerRadius;
            _updatingCornerRadius = false;
        }

        private void UpdateCircular()
        {
            if (!_updatingCornerRadius)
            {
                if (Circular)
                {
                    // Kept from the first switch on, so a later load does not store the circular one.
                    _oldCornerRadius ??= CornerRadius;
                    // Uses half the smaller side, so a 40 by 100 border gets a radius of 20. The
                    // sizes come from ActualHeight and ActualWidth, which are set by layout.
                    InternalSetCornerRadius(new System.Windows.CornerRadius(System.Math.Min(ActualHeight, ActualWidth) / 2));
                }
                else if (_oldCornerRadius.HasValue)
                {
                    InternalSetCornerRadius(_oldCornerRadius.Value);
                    _oldCornerRadius = null;
                }
            }

            ApplyChildClip();
        }

        private void ApplyChildClip()
        {
            if (!(Child is UIElement child))
                return;

            if (CornerRadius.TopLeft != 0 && child is FrameworkElement fe)
            {
                if (!fe.Margin.Equals(new Thickness(0)))
                {
                    throw new System.NotSupportedException($"Child of {nameof(ClippingBorder)} must have a zero Margin.");
                }
            }

            // Insets the radius by half the left border thickness and never goes below zero. For
            // example, CornerRadius 10 with BorderThickness 4 gives a radius of 8.
            _clipRect.RadiusX = _clipRect.RadiusY = System.Math.Max(0, CornerRadius.TopLeft - (BorderThickness.Left / 2));
            _clipRect.Rect = new Rect(Child.RenderSize);
            child.Clip = _clipRect;
        }

        public bool AllEqual<T>(T subject, params T[] values)
        {
            // An empty value list returns false rather than the vacuous true.
            if (!values.Any()) return false;
            return System.Array.TrueForAll(values, value => subject.Equals(value));
        }
    }
}
