// Stand-in for LiveCharts 0.9 (LiveCharts and LiveCharts.Wpf): the values, series, axes, sections
// and mappers that the statistics control (021) builds its charts from. The charts in
// WinForms.cs draw them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Media;

namespace LiveCharts
{
    public enum LegendLocation { None, Top, Bottom, Left, Right }

    public delegate void DataClickHandler(object sender, ChartPoint chartPoint);

    /// <summary>The point a chart reports: the value object it was drawn from.</summary>
    public class ChartPoint
    {
        public object Instance { get; internal set; }
    }

    public interface IChartValues : IList, INotifyCollectionChanged
    {
    }

    public class ChartValues<T> : ObservableCollection<T>, IChartValues
    {
        public ChartValues() { }

        public ChartValues(IEnumerable<T> values) : base(values) { }
    }

    public class SeriesCollection : ObservableCollection<LiveCharts.Wpf.Series>
    {
    }
}

namespace LiveCharts.Helpers
{
    public static class Extentions
    {
        public static ChartValues<T> AsChartValues<T>(this IEnumerable<T> values) => new ChartValues<T>(values);
    }
}

namespace LiveCharts.Configurations
{
    /// <summary>Where a value object is drawn: X from the value and its index, Y from the value.</summary>
    internal interface IPointMapper
    {
        double X(object value, int index);
        double Y(object value);
    }

    public static class Mappers
    {
        public static CartesianMapper<T> Xy<T>() => new CartesianMapper<T>();
    }

    public class CartesianMapper<T> : IPointMapper
    {
        Func<T, int, double> x = (value, index) => index;
        Func<T, double> y = value => Convert.ToDouble(value);

        public CartesianMapper<T> X(Func<T, int, double> mapper) { x = mapper; return this; }

        public CartesianMapper<T> Y(Func<T, double> mapper) { y = mapper; return this; }

        double IPointMapper.X(object value, int index) => x((T)value, index);

        double IPointMapper.Y(object value) => y((T)value);
    }
}

namespace LiveCharts.Wpf
{
    public abstract class Series : UIElement
    {
        public string Title { get; set; }
        public IChartValues Values { get; set; }
        /// <summary>A mapper from LiveCharts.Configurations.Mappers; without one X is the index and Y the value.</summary>
        public object Configuration { get; set; }
        public Brush Fill { get; set; }
        public Brush Stroke { get; set; }
        public bool DataLabels { get; set; }
        public Func<ChartPoint, string> LabelPoint { get; set; }
    }

    public class LineSeries : Series
    {
        public double LineSmoothness { get; set; }
    }

    public class ColumnSeries : Series
    {
    }

    public class PieSeries : Series
    {
    }

    public class Separator
    {
        public double StrokeThickness { get; set; }
        public double Step { get; set; } = double.NaN;
    }

    public class AxisSection
    {
        public double Value { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
        public DoubleCollection StrokeDashArray { get; set; }
    }

    public class SectionsCollection : List<AxisSection>
    {
    }

    public class Axis
    {
        public string Title { get; set; }
        public IList<string> Labels { get; set; }
        public bool DisableAnimations { get; set; }
        public double LabelsRotation { get; set; }
        public Separator Separator { get; set; } = new Separator();
        public Brush Foreground { get; set; }
        public SectionsCollection Sections { get; set; } = new SectionsCollection();
        public Func<double, string> LabelFormatter { get; set; }
        public double MinValue { get; set; } = double.NaN;
    }

    public class AxesCollection : List<Axis>
    {
    }
}
