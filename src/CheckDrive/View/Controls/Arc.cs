/*
 * Draws an elliptical arc stroke that fits the control's render size, running from StartAngle to
 * EndAngle in degrees. A change to either angle redraws the control. OnRender and DefiningGeometry
 * both build their geometry through GetArcGeometry. After the transforms, angles count clockwise
 * from the top, so 0 sits at the top and 90 at the right.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CheckDrive.View.Controls
{
    public class Arc : Shape
    {
        public static readonly DependencyProperty StartAngleProperty =
            DependencyProperty.Register("StartAngle", typeof(double), typeof(Arc), new UIPropertyMetadata(0.0, UpdateArc));
        public static readonly DependencyProperty EndAngleProperty =
            DependencyProperty.Register("EndAngle", typeof(double), typeof(Arc), new UIPropertyMetadata(90.0, UpdateArc));

        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        public double EndAngle
        {
            get { return (double)GetValue(EndAngleProperty); }
            set { SetValue(EndAngleProperty, value); }
        }

        protected static void UpdateArc(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as Arc).InvalidateVisual();
        }

        protected override Geometry DefiningGeometry
        {
            get { return GetArcGeometry(); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // Draws only the stroke, with no fill, using the current Stroke and StrokeThickness.
            drawingContext.DrawGeometry(null, new Pen(Stroke, StrokeThickness), GetArcGeometry());
        }

        private Geometry GetArcGeometry()
        {
            var startPoint = PointAtAngle(Math.Min(StartAngle, EndAngle));
            var endPoint = PointAtAngle(Math.Max(StartAngle, EndAngle));
            var arcSize = new Size (
                Math.Max(0.0, (RenderSize.Width - StrokeThickness) / 2),
                Math.Max(0.0, (RenderSize.Height - StrokeThickness) / 2));
            // ArcTo can join two points by either of two arcs, and this picks the long one when
            // the span is over 180 degrees, as in 0 to 270.
            var isLargeArc = Math.Abs(EndAngle - StartAngle) > 180;

            var streamGeometry = new StreamGeometry();
            using (StreamGeometryContext context = streamGeometry.Open())
            {
                // Starts at the larger angle and sweeps clockwise to the smaller one, which covers
                // exactly the span between them in these untransformed coordinates.
                context.BeginFigure(endPoint, false, false);
                context.ArcTo(startPoint, arcSize, 0, isLargeArc, SweepDirection.Clockwise, true, false);
            }

            var transformGroup = new TransformGroup();
            // Rotating by -90 degrees about the centre and then mirroring turns the math angle
            // into a clockwise-from-top angle. The translate moves the figure by half the stroke
            // so the pen stays inside the bounds.
            transformGroup.Children.Add(new RotateTransform(-90, arcSize.Width, arcSize.Height));
            transformGroup.Children.Add(new ScaleTransform(-1, 1, arcSize.Width, arcSize.Height));
            transformGroup.Children.Add(new TranslateTransform(StrokeThickness / 2, StrokeThickness / 2));
            streamGeometry.Transform = transformGroup;

            return streamGeometry;
        }

        private Point PointAtAngle(double angle)
        {
            var radAngle = angle * (Math.PI / 180);
            var xRadius = (RenderSize.Width - StrokeThickness) / 2;
            var yRadius = (RenderSize.Height - StrokeThickness) / 2;
            // Places the angle, taken counterclockwise from the right, on the ellipse inset by
            // half the stroke. The sine term is subtracted because screen y grows downward, so 90
            // gives the top-centre point.
            var xPoint = xRadius + (xRadius * Math.Cos(radAngle));
            var yPoint = yRadius - (yRadius * Math.Sin(radAngle));
            return new Point(xPoint, yPoint);
        }
    }
}
