// Stand-in for the few WPF values (PresentationCore, WindowsBase) that the statistics control (021)
// hands to LiveCharts: visibility, solid brushes and a dash array. Mono has no WPF; the brushes
// carry a System.Drawing colour for the charts that draw them.
using System.Collections.Generic;

namespace System.Windows
{
    public enum Visibility { Visible, Hidden, Collapsed }

    public class UIElement
    {
        Visibility visibility = Visibility.Visible;

        /// <summary>Raised when Visibility changes, so the chart holding the element redraws.</summary>
        internal event EventHandler Changed;

        public Visibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Changed?.Invoke(this, EventArgs.Empty); }
        }
    }
}

namespace System.Windows.Media
{
    public abstract class Brush
    {
        internal abstract Drawing.Color DrawingColor { get; }
    }

    public class SolidColorBrush : Brush
    {
        readonly Drawing.Color color;

        public SolidColorBrush() : this(Drawing.Color.Transparent) { }

        internal SolidColorBrush(Drawing.Color color) { this.color = color; }

        internal override Drawing.Color DrawingColor => color;
    }

    public static class Brushes
    {
        public static SolidColorBrush Transparent => new SolidColorBrush(Drawing.Color.Transparent);
        public static SolidColorBrush Black => new SolidColorBrush(Drawing.Color.Black);
        public static SolidColorBrush Red => new SolidColorBrush(Drawing.Color.Red);
        public static SolidColorBrush Blue => new SolidColorBrush(Drawing.Color.Blue);
        public static SolidColorBrush YellowGreen => new SolidColorBrush(Drawing.Color.YellowGreen);
        public static SolidColorBrush Purple => new SolidColorBrush(Drawing.Color.Purple);
        public static SolidColorBrush DarkGreen => new SolidColorBrush(Drawing.Color.DarkGreen);
        public static SolidColorBrush DarkCyan => new SolidColorBrush(Drawing.Color.DarkCyan);
    }

    public class DoubleCollection : List<double>
    {
        public DoubleCollection(IEnumerable<double> values) : base(values) { }
    }
}
