// Stand-in for System.Windows.Forms.DataVisualization.Charting (Chart and the types it holds), with
// only the members the statistics report (021) calls: series bound to a DataTable, one chart
// area with a primary and a secondary Y axis, a legend, titles, and SaveImage to PNG. Mono's own
// assembly throws NotImplementedException on Series.Add. The chart is drawn by ZedGraph.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Z = ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line, StepLine, Column }
    public enum ChartDashStyle { NotSet, Solid, Dash }
    public enum MarkerStyle { None }
    public enum AxisType { Primary, Secondary }
    public enum AxisEnabled { Auto, True, False }
    public enum ChartImageFormat { Png }

    public class Chart
    {
        public object DataSource { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public SeriesCollection Series { get; } = new SeriesCollection();
        public List<ChartArea> ChartAreas { get; } = new List<ChartArea>();
        public List<Legend> Legends { get; } = new List<Legend>();
        public TitleCollection Titles { get; } = new TitleCollection();

        /// <summary>Fills each series' points from the DataSource table's X and Y columns.</summary>
        public void DataBind()
        {
            var table = DataSource as DataTable;
            // A DataSource other than a DataTable binds nothing in this stub, and YValueMembers is
            // read as one column name, whereas the real chart also binds other sources and takes a
            // comma-separated list of Y columns.
            if (table == null) return;
            foreach (Series s in Series)
            {
                if (string.IsNullOrEmpty(s.XValueMember) || string.IsNullOrEmpty(s.YValueMembers)) continue;
                s.Points.Clear();
                foreach (DataRow row in table.Rows)
                    s.Points.Add(new KeyValuePair<string, double>(Convert.ToString(row[s.XValueMember]), Convert.ToDouble(row[s.YValueMembers])));
            }
        }

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            ChartArea area = ChartAreas.FirstOrDefault() ?? new ChartArea();
            var pane = new Z.GraphPane(new RectangleF(0, 0, Width, Height), string.Join(Environment.NewLine, Titles),
                area.AxisX.Title, area.AxisY.Title);
            pane.Title.IsVisible = Titles.Count > 0;
            pane.Chart.Fill = new Z.Fill(area.BackColor);
            pane.Y2Axis.Title.Text = area.AxisY2.Title;
            // A secondary Y axis left at Auto stays hidden in this stub, while the real chart
            // shows an Auto axis once a series is plotted on it.
            pane.Y2Axis.IsVisible = area.AxisY2.Enabled == AxisEnabled.True;
            pane.XAxis.Type = Z.AxisType.Text;
            pane.XAxis.Scale.TextLabels = Series.Count > 0 ? Series[0].Points.Select(p => p.Key).ToArray() : new string[0];
            if (area.AxisX.LabelStyle.Interval > 0) pane.XAxis.Scale.MajorStep = area.AxisX.LabelStyle.Interval;
            pane.XAxis.Scale.FontSpec.Angle = -area.AxisX.LabelStyle.Angle;
            pane.XAxis.MajorGrid.IsVisible = area.AxisX.MajorGrid.Enabled;
            pane.YAxis.MajorGrid.IsVisible = area.AxisY.MajorGrid.Enabled;
            if (area.AxisY.IsStartedFromZero) pane.YAxis.Scale.Min = 0;
            if (area.AxisY2.IsStartedFromZero) pane.Y2Axis.Scale.Min = 0;
            pane.Legend.IsVisible = Legends.Count > 0;
            // The legend is always drawn below the chart and its Position is ignored, unlike the
            // real chart, which docks it at the right by default.
            pane.Legend.Position = Z.LegendPos.Bottom;

            foreach (Series s in Series)
            {
                double[] y = s.Points.Select(p => p.Value).ToArray();
                Z.CurveItem curve;
                if (s.ChartType == SeriesChartType.Column)
                {
                    Z.BarItem bar = pane.AddBar(s.LegendText ?? s.Name, null, y, s.Color);
                    bar.Bar.Fill = new Z.Fill(s.Color);
                    curve = bar;
                }
                else
                {
                    Z.LineItem line = pane.AddCurve(s.LegendText ?? s.Name, null, y, s.Color, Z.SymbolType.None);
                    line.Line.Width = Math.Max(1, s.BorderWidth);
                    if (s.ChartType == SeriesChartType.StepLine) line.Line.StepType = Z.StepType.ForwardStep;
                    curve = line;
                }
                curve.IsY2Axis = s.YAxisType == AxisType.Secondary;
            }

            pane.AxisChange();
            using (Bitmap image = pane.GetImage(Width, Height, 96))
                image.Save(imageFileName, ImageFormat.Png);
        }
    }

    /// <summary>
    /// Of the appearance settings, only Color, ChartType, BorderWidth, LegendText or Name and
    /// YAxisType reach the drawn image in this stub; the real chart also draws the others.
    /// </summary>
    public class Series
    {
        readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();
        internal readonly List<KeyValuePair<string, double>> Points = new List<KeyValuePair<string, double>>();

        public string Name { get; set; }
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public SeriesChartType ChartType { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public int BorderWidth { get; set; }
        public Color ShadowColor { get; set; }
        public int ShadowOffset { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public string XValueMember { get; set; }
        public string YValueMembers { get; set; }
        public Font Font { get; set; }
        public Color BackSecondaryColor { get; set; }
        public Color LabelForeColor { get; set; }
        public string LegendText { get; set; }
        public string Legend { get; set; }
        public AxisType YAxisType { get; set; }

        /// <summary>Custom attributes such as PixelPointWidth, kept by name.</summary>
        public string this[string name]
        {
            get { string v; return customProperties.TryGetValue(name, out v) ? v : null; }
            set { customProperties[name] = value; }
        }
    }

    public class SeriesCollection : List<Series>
    {
        public Series this[string name] => this.First(s => s.Name == name);
    }

    public class TitleCollection : List<string>
    {
    }

    public class Legend
    {
        public Legend(string name) { Name = name; }
        public string Name { get; set; }
        public ElementPosition Position { get; } = new ElementPosition();
    }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public ChartDashStyle BorderDashStyle { get; set; }
        public Axis AxisX { get; set; } = new Axis();
        public Axis AxisY { get; set; } = new Axis();
        public Axis AxisY2 { get; set; } = new Axis { Enabled = AxisEnabled.Auto };
    }

    public class Axis
    {
        public Grid MajorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public bool IsLabelAutoFit { get; set; } = true;
        public bool IsMarginVisible { get; set; } = true;
        public bool IsStartedFromZero { get; set; } = true;
        public string Title { get; set; } = "";
        public AxisEnabled Enabled { get; set; } = AxisEnabled.True;
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
    }

    public class LabelStyle
    {
        public int Angle { get; set; }
        public double Interval { get; set; }
    }
}
