// Stand-in for the DevExpress controls (DevExpress.XtraCharts): a chart that draws the range bars
// of its series on an XY diagram, one row (rotated, from the bottom up) or column per argument, in
// the colour or gradient of each series' view. Axes, legend, labels and zooming are kept as
// settings and not drawn.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public enum FillMode
    {
        Empty,
        Solid,
        Gradient
    }

    public enum RectangleGradientMode
    {
        /// <summary>
        /// From the view's colour on the right to Color2 on the left.
        /// </summary>
        RightToLeft
    }

    public enum LegendAlignmentHorizontal
    {
        Right
    }

    public abstract class InitializableElement : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public abstract class FillOptionsBase
    {
    }

    public class RectangleGradientFillOptions : FillOptionsBase
    {
        public RectangleGradientMode GradientMode { get; set; }
        public Color Color2 { get; set; }
    }

    public class FillStyle
    {
        public FillMode FillMode { get; set; }
        public FillOptionsBase Options { get; set; }
    }

    public class BorderOptions
    {
        public bool Visible { get; set; } = true;
    }

    public class Legend
    {
        public LegendAlignmentHorizontal AlignmentHorizontal { get; set; }
        public bool Visible { get; set; } = true;
        public FillStyle FillStyle { get; } = new FillStyle();
        public Color BackColor { get; set; }
        public BorderOptions Border { get; } = new BorderOptions();
    }

    public class ScrollingRange
    {
        public bool Auto { get; set; } = true;
        public string MinValueSerializable { get; set; }
        public string MaxValueSerializable { get; set; }
        public bool SideMarginsEnabled { get; set; }
    }

    public class AxisRange
    {
        public bool SideMarginsEnabled { get; set; }
        public ScrollingRange ScrollingRange { get; } = new ScrollingRange();
    }

    public class GridLines
    {
        public bool Visible { get; set; }
    }

    public class Axis
    {
        public bool Visible { get; set; } = true;
        public string VisibleInPanesSerializable { get; set; }
        public AxisRange Range { get; } = new AxisRange();
        public GridLines GridLines { get; } = new GridLines();
    }

    public class XYDiagramPane
    {
        public bool BorderVisible { get; set; } = true;
        public Color BackColor { get; set; } = Color.Transparent;
    }

    public class XYDiagram : InitializableElement
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public XYDiagramPane DefaultPane { get; } = new XYDiagramPane();

        /// <summary>
        /// Arguments run down the rows and values across, instead of arguments across and values
        /// up.
        /// </summary>
        public bool Rotated { get; set; }

        public bool EnableZooming { get; set; }
    }

    public abstract class SeriesViewBase : InitializableElement
    {
    }

    public class OverlappedRangeBarSeriesView : SeriesViewBase
    {
        /// <summary>
        /// The bar's thickness as a share of its row.
        /// </summary>
        public double BarWidth { get; set; } = 0.6;

        /// <summary>
        /// A view whose colour is not set draws in steel blue here, while DevExpress takes such a
        /// view's colour from the chart's palette, one colour per series.
        /// </summary>
        public Color Color { get; set; } = Color.SteelBlue;
        public FillStyle FillStyle { get; } = new FillStyle { FillMode = FillMode.Solid };
    }

    public abstract class SeriesLabelBase : InitializableElement
    {
        public bool Visible { get; set; } = true;
    }

    public class RangeBarSeriesLabel : SeriesLabelBase
    {
    }

    /// <summary>
    /// A bar from the first to the second value, in the row (or column) of its argument.
    /// </summary>
    public class SeriesPoint
    {
        public SeriesPoint(string argument, object[] values)
        {
            Argument = argument;
            Values = values;
        }

        public string Argument { get; }
        public object[] Values { get; }
    }

    public class SeriesPointCollection
    {
        private readonly List<SeriesPoint> _points = new List<SeriesPoint>();

        internal event EventHandler Changed;

        internal IEnumerable<SeriesPoint> Items => _points;

        public void AddRange(SeriesPoint[] points)
        {
            _points.AddRange(points);
            Changed?.Invoke(this, EventArgs.Empty);
        }

        public void Remove(SeriesPoint point)
        {
            if (_points.Remove(point))
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Clear()
        {
            _points.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Series : InitializableElement
    {
        public string Name { get; set; }
        public SeriesViewBase View { get; set; }
        public SeriesLabelBase Label { get; set; }
        public SeriesPointCollection Points { get; } = new SeriesPointCollection();
    }

    /// <summary>
    /// Series reach this collection only through SeriesSerializable, which replaces them all at
    /// once, while DevExpress's SeriesCollection also adds and removes single series.
    /// </summary>
    public class SeriesCollection
    {
        private readonly List<Series> _series = new List<Series>();

        public Series this[int index] => _series[index];

        internal IEnumerable<Series> Items => _series;

        internal void Set(IEnumerable<Series> series)
        {
            _series.Clear();
            _series.AddRange(series);
        }
    }

    public class ChartControl : Control, ISupportInitialize
    {
        public ChartControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public BorderOptions BorderOptions { get; } = new BorderOptions();
        public XYDiagram Diagram { get; set; }
        public FillStyle FillStyle { get; } = new FillStyle();
        public Legend Legend { get; } = new Legend();
        public SeriesCollection Series { get; } = new SeriesCollection();

        /// <summary>
        /// The view and label that series added without their own take.
        /// </summary>
        public Series SeriesTemplate { get; } = new Series();

        public Series[] SeriesSerializable
        {
            set
            {
                Series.Set(value);
                foreach (var series in value)
                {
                    series.Points.Changed += (sender, e) => Invalidate();
                }
                Invalidate();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var diagram = Diagram ?? new XYDiagram();
            var area = ClientRectangle;
            if (BorderOptions.Visible)
            {
                ControlPaint.DrawBorder(e.Graphics, area, SystemColors.ControlDark, ButtonBorderStyle.Solid);
                area.Inflate(-1, -1);
            }
            if (diagram.DefaultPane.BackColor.A > 0)
            {
                using (var brush = new SolidBrush(diagram.DefaultPane.BackColor))
                {
                    e.Graphics.FillRectangle(brush, area);
                }
            }

            // The arguments in the order of their first point, and the values' range.
            var arguments = new List<string>();
            // The value axis here always runs from the smallest to the largest value of all
            // points, whatever the axes' Range settings hold; with SideMarginsEnabled, DevExpress
            // leaves space beyond the outermost values, which this drawing never does.
            double min = double.MaxValue, max = double.MinValue;
            foreach (var series in Series.Items)
            {
                foreach (var point in series.Points.Items)
                {
                    if (!arguments.Contains(point.Argument))
                    {
                        arguments.Add(point.Argument);
                    }
                    foreach (var value in point.Values)
                    {
                        min = Math.Min(min, Convert.ToDouble(value));
                        max = Math.Max(max, Convert.ToDouble(value));
                    }
                }
            }
            if (arguments.Count == 0 || max <= min || area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            // Numbers as arguments are in their order along the axis.
            if (arguments.TrueForAll(argument => double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
            {
                arguments.Sort((a, b) => double.Parse(a, CultureInfo.InvariantCulture).CompareTo(double.Parse(b, CultureInfo.InvariantCulture)));
            }

            var slots = diagram.Rotated ? area.Height : area.Width;
            var length = diagram.Rotated ? area.Width : area.Height;
            var slot = (float)slots / arguments.Count;
            foreach (var series in Series.Items)
            {
                // A series whose view is not an overlapped range bar view is drawn with the
                // template's view here, or with a default one, while DevExpress draws each series
                // in its own view type and uses SeriesTemplate for series made from bound data.
                var view = series.View as OverlappedRangeBarSeriesView ?? SeriesTemplate.View as OverlappedRangeBarSeriesView ?? new OverlappedRangeBarSeriesView();
                var thickness = Math.Max(1f, (float)(slot * Math.Min(1.0, view.BarWidth)));
                foreach (var point in series.Points.Items)
                {
                    var from = (float)((Convert.ToDouble(point.Values[0]) - min) / (max - min) * length);
                    var to = (float)((Convert.ToDouble(point.Values[point.Values.Length - 1]) - min) / (max - min) * length);
                    var across = arguments.IndexOf(point.Argument) * slot + (slot - thickness) / 2;
                    // Rotated, the argument axis runs up from the bottom.
                    var bar = diagram.Rotated
                        ? new RectangleF(area.Left + Math.Min(from, to), area.Bottom - across - thickness, Math.Max(1f, Math.Abs(to - from)), thickness)
                        : new RectangleF(area.Left + across, area.Bottom - Math.Max(from, to), thickness, Math.Max(1f, Math.Abs(to - from)));
                    using (var brush = CreateBrush(view, bar))
                    {
                        e.Graphics.FillRectangle(brush, bar);
                    }
                }
            }
        }

        private static Brush CreateBrush(OverlappedRangeBarSeriesView view, RectangleF bar)
        {
            if (view.FillStyle.FillMode == FillMode.Gradient && view.FillStyle.Options is RectangleGradientFillOptions gradient)
            {
                // RightToLeft: the view's colour on the right, Color2 on the left.
                return new LinearGradientBrush(bar, gradient.Color2, view.Color, LinearGradientMode.Horizontal);
            }
            return new SolidBrush(view.Color);
        }
    }
}
