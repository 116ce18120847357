/*
 * Draws an elliptical arc as a WPF Shape, fitted inside the element's render size less the stroke
 * thickness. Changing StartAngle or EndAngle invalidates the visual. Both the defining geometry
 * and the rendering rebuild the arc from the current angles and size through GetArcGeometry and
 * PointAtAngle.
 */
using System.Windows;
using System.Windows.Media;

namespace CheckDrive_WPF.Utils
{
    /** \brief  draws an arc
     *

        <Canvas xmlns="http://schemas.microsoft.com/winfx/2006/xaml/presentation"
        xmlns:c="clr-namespace:CheckDrive_WPF.Utils">
        <c:Arc StartAngle="0" EndAngle="90" Stroke="Black" StrokeThickness="4" Width="100" Height="50" />
        </Canvas>

    */
    public class Arc : System.Windows.Shapes.Shape
    {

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


        /// <summary>
        /// The defaults draw a quarter arc from 0 to 90 degrees, and changing either angle calls
        /// UpdateArc to redraw.
        /// </summary>
        public static readonly DependencyProperty StartAngleProperty = DependencyProperty.Register("StartAngle", typeof(double), typeof(Arc), new UIPropertyMetadata(0.0, UpdateArc));
        public static readonly DependencyProperty EndAngleProperty = DependencyProperty.Register("EndAngle", typeof(double), typeof(Arc), new UIPropertyMetadata(90.0, UpdateArc));

        protected static void UpdateArc(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((d as Arc)).InvalidateVisual();
        }

        protected override Geometry DefiningGeometry { get { return GetArcGeometry(); } }

        /// <summary>
        /// Strokes the arc with no fill brush, so only the outline shows.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawGeometry(null, new Pen(Stroke, StrokeThickness), GetArcGeometry());
        }

        private Geometry GetArcGeometry()
        {
            // The angles are ordered so that the sweep always runs counterclockwise from the
            // smaller to the larger. StartAngle 90 with EndAngle 0 draws the same arc as 0 to 90.
            var startPoint = PointAtAngle(System.Math.Min(StartAngle, EndAngle));
            var endPoint = PointAtAngle(System.Math.Max(StartAngle, EndAngle));
            var size = new Size(System.Math.Max(0.0, (RenderSize.Width - StrokeThickness) / 2), System.Math.Max(0.0, (RenderSize.Height - StrokeThickness) / 2));

            // Spans over 180 degrees need the large-arc flag; for example, 0 to 270 gives 270 >
            // 180. Without it, ArcTo would take the short way round.
            var isLargeArc = (System.Math.Abs(EndAngle - StartAngle) > 180.0);

            var g = new StreamGeometry();
            using (StreamGeometryContext gc = g.Open())
            {
                gc.BeginFigure(startPoint, false, false);
                gc.ArcTo(endPoint, size, 0, isLargeArc, SweepDirection.Counterclockwise, true, false);
            }

            // The points are computed in a box shrunk by the stroke. Shifting by half the stroke
            // centres that box and keeps the stroke inside the element.
            g.Transform = new TranslateTransform(StrokeThickness / 2, StrokeThickness / 2);
            return g;
        }

        private Point PointAtAngle(double angle)
        {
            // Angle 0 is the right-middle point and 90 is the top, because the sine is subtracted
            // for screen y. With Width 100, Height 50 and StrokeThickness 4, w=48 and h=23. Angle
            // 0 gives (96,23) and 90 gives (48,0), which become (98,25) and (50,2) after the
            // translate.
            var radAngle = (angle / 180) * System.Math.PI;
            var w = (RenderSize.Width - StrokeThickness) / 2;
            var h = (RenderSize.Height - StrokeThickness) / 2;

            var x = w + w * System.Math.Cos(radAngle);
            var y = h - h * System.Math.Sin(radAngle);

            return new Point(x, y);
        }
    }
}
