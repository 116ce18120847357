namespace DriveCheck.GUI {
    partial class ClusterControl {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.OverlappedRangeBarSeriesView overlappedRangeBarSeriesView1 = new DevExpress.XtraCharts.OverlappedRangeBarSeriesView();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel1 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.OverlappedRangeBarSeriesView overlappedRangeBarSeriesView2 = new DevExpress.XtraCharts.OverlappedRangeBarSeriesView();
            DevExpress.XtraCharts.RectangleGradientFillOptions rectangleGradientFillOptions1 = new DevExpress.XtraCharts.RectangleGradientFillOptions();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel2 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.OverlappedRangeBarSeriesView overlappedRangeBarSeriesView3 = new DevExpress.XtraCharts.OverlappedRangeBarSeriesView();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel3 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.OverlappedRangeBarSeriesView overlappedRangeBarSeriesView4 = new DevExpress.XtraCharts.OverlappedRangeBarSeriesView();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel4 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.OverlappedRangeBarSeriesView overlappedRangeBarSeriesView5 = new DevExpress.XtraCharts.OverlappedRangeBarSeriesView();
            DevExpress.XtraCharts.RectangleGradientFillOptions rectangleGradientFillOptions2 = new DevExpress.XtraCharts.RectangleGradientFillOptions();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel5 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            DevExpress.XtraCharts.OverlappedRangeBarSeriesView overlappedRangeBarSeriesView6 = new DevExpress.XtraCharts.OverlappedRangeBarSeriesView();
            DevExpress.XtraCharts.RangeBarSeriesLabel rangeBarSeriesLabel6 = new DevExpress.XtraCharts.RangeBarSeriesLabel();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.timUpdate = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel6)).BeginInit();
            this.SuspendLayout();
            // 
            // chartControl1
            // 
            this.chartControl1.BorderOptions.Visible = false;
            xyDiagram1.AxisX.Visible = false;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.ScrollingRange.Auto = false;
            xyDiagram1.AxisX.Range.ScrollingRange.MinValueSerializable = "A";
            xyDiagram1.AxisX.Range.ScrollingRange.MaxValueSerializable = "E";
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Visible = false;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.GridLines.Visible = false;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = false;
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.DefaultPane.BorderVisible = false;
            xyDiagram1.DefaultPane.BackColor = System.Drawing.Color.Transparent;
            xyDiagram1.Rotated = true;
            xyDiagram1.EnableZooming = true;
            this.chartControl1.Diagram = xyDiagram1;
            this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Empty;
            this.chartControl1.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Right;
            this.chartControl1.Legend.Visible = false;
            this.chartControl1.Legend.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            this.chartControl1.Legend.BackColor = System.Drawing.Color.White;
            this.chartControl1.Legend.Border.Visible = false;
            this.chartControl1.Location = new System.Drawing.Point(0, 0);
            this.chartControl1.Margin = new System.Windows.Forms.Padding(0);
            this.chartControl1.Name = "chartControl1";
            series1.Name = "Free";
            overlappedRangeBarSeriesView1.BarWidth = 1D;
            overlappedRangeBarSeriesView1.Color = System.Drawing.Color.White;
            series1.View = overlappedRangeBarSeriesView1;
            rangeBarSeriesLabel1.Visible = false;
            series1.Label = rangeBarSeriesLabel1;
            series2.Name = "Used";
            overlappedRangeBarSeriesView2.BarWidth = 1D;
            overlappedRangeBarSeriesView2.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Gradient;
            rectangleGradientFillOptions1.GradientMode = DevExpress.XtraCharts.RectangleGradientMode.RightToLeft;
            rectangleGradientFillOptions1.Color2 = System.Drawing.Color.Khaki;
            overlappedRangeBarSeriesView2.FillStyle.Options = rectangleGradientFillOptions1;
            overlappedRangeBarSeriesView2.Color = System.Drawing.Color.Goldenrod;
            series2.View = overlappedRangeBarSeriesView2;
            rangeBarSeriesLabel2.Visible = false;
            series2.Label = rangeBarSeriesLabel2;
            series3.Name = "Fragmented";
            overlappedRangeBarSeriesView3.BarWidth = 1D;
            series3.View = overlappedRangeBarSeriesView3;
            rangeBarSeriesLabel3.Visible = false;
            series3.Label = rangeBarSeriesLabel3;
            series4.Name = "Unmovable";
            overlappedRangeBarSeriesView4.BarWidth = 1D;
            series4.View = overlappedRangeBarSeriesView4;
            rangeBarSeriesLabel4.Visible = false;
            series4.Label = rangeBarSeriesLabel4;
            series5.Name = "Contiguos";
            overlappedRangeBarSeriesView5.BarWidth = 1D;
            overlappedRangeBarSeriesView5.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Gradient;
            rectangleGradientFillOptions2.GradientMode = DevExpress.XtraCharts.RectangleGradientMode.RightToLeft;
            rectangleGradientFillOptions2.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(142)))), ((int)(((byte)(198)))), ((int)(((byte)(68)))));
            overlappedRangeBarSeriesView5.FillStyle.Options = rectangleGradientFillOptions2;
            overlappedRangeBarSeriesView5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(172)))), ((int)(((byte)(16)))));
            series5.View = overlappedRangeBarSeriesView5;
            rangeBarSeriesLabel5.Visible = false;
            series5.Label = rangeBarSeriesLabel5;
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
                series1,
                series2,
                series3,
                series4,
                series5};
            this.chartControl1.SeriesTemplate.View = overlappedRangeBarSeriesView6;
            this.chartControl1.SeriesTemplate.Label = rangeBarSeriesLabel6;
            this.chartControl1.Size = new System.Drawing.Size(399, 243);
            this.chartControl1.TabIndex = 0;
            // 
            // timUpdate
            // 
            this.timUpdate.Interval = 200;
            this.timUpdate.Tick += new System.EventHandler(this.timUpdate_Tick);
            // 
            // ClusterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.chartControl1);
            this.Name = "ClusterControl";
            this.Size = new System.Drawing.Size(399, 243);
            this.Load += new System.EventHandler(this.ClusterControl_Load);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(overlappedRangeBarSeriesView6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rangeBarSeriesLabel6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraCharts.ChartControl chartControl1;
        private System.Windows.Forms.Timer timUpdate;
    }
}
