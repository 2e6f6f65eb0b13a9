// Stand-in for System.Windows.Forms.DataVisualization.Charting (Mono's assembly throws
// NotImplementedException from BeginInit, ChartAreas.Add, Series and others). Only the members the
// app calls: Chart with ChartAreas, Legends, Titles and Series; Series with ChartType, XValueType and
// Points.AddXY; ChartArea axes with LineWidth and MajorGrid.LineWidth; Title with Text and Docking.
// It draws the titles, two axes, one line per series through its points and a legend.
namespace System.Windows.Forms.DataVisualization.Charting
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Globalization;

    /// <summary>
    /// Only four chart types exist in this stub, numbered 0 to 3. The real SeriesChartType has many
    /// more members, so Line, Spline and Column carry other numeric values there.
    /// </summary>
    public enum SeriesChartType
    {
        Point,
        Line,
        Spline,
        Column
    }

    /// <summary>
    /// The real ChartValueType also has UInt32, UInt64 and DateTimeOffset, which this stub lacks.
    /// </summary>
    public enum ChartValueType
    {
        Auto,
        Double,
        Single,
        Int32,
        Int64,
        String,
        DateTime,
        Date,
        Time
    }

    public enum Docking
    {
        Top,
        Right,
        Bottom,
        Left
    }

    public class ChartNamedElement
    {
        public string Name { get; set; }

        internal Chart Owner { get; set; }

        internal void Changed()
        {
            if (Owner != null)
            {
                Owner.Invalidate();
            }
        }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart owner;

        internal ChartNamedElementCollection(Chart owner)
        {
            this.owner = owner;
        }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                }
                throw new ArgumentException("No element named '" + name + "' in the collection.");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (string.IsNullOrEmpty(item.Name))
            {
                // The generated name is the type name plus Count + 1, such as "Series3" when two
                // items are already held. It can match a name already in use, and the loop below
                // then throws. The real collection picks the next name that is not taken.
                item.Name = typeof(T).Name + (Count + 1);
            }
            foreach (T other in this)
            {
                if (other.Name == item.Name)
                {
                    throw new ArgumentException("An element named '" + item.Name + "' is already in the collection.");
                }
            }
            item.Owner = owner;
            base.InsertItem(index, item);
            owner.Invalidate();
        }

        protected override void SetItem(int index, T item)
        {
            item.Owner = owner;
            base.SetItem(index, item);
            owner.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            owner.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            owner.Invalidate();
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart owner) : base(owner)
        {
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart owner) : base(owner)
        {
        }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart owner) : base(owner)
        {
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart owner) : base(owner)
        {
        }
    }

    public class Grid
    {
        public Grid()
        {
            LineWidth = 1;
        }

        public int LineWidth { get; set; }
    }

    public class Axis
    {
        public Axis()
        {
            LineWidth = 1;
            MajorGrid = new Grid();
        }

        public int LineWidth { get; set; }

        public Grid MajorGrid { get; private set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis();
            AxisY = new Axis();
        }

        public ChartArea(string name) : this()
        {
            Name = name;
        }

        public Axis AxisX { get; private set; }

        public Axis AxisY { get; private set; }
    }

    public class Legend : ChartNamedElement
    {
        public Legend()
        {
        }

        public Legend(string name)
        {
            Name = name;
        }
    }

    public class Title : ChartNamedElement
    {
        private string text = "";
        private Docking docking = Docking.Top;

        public Title()
        {
        }

        public Title(string text)
        {
            this.text = text;
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Changed(); }
        }

        public Docking Docking
        {
            get { return docking; }
            set { docking = value; Changed(); }
        }
    }

    public class DataPoint
    {
        internal DataPoint(object xValue, double[] yValues)
        {
            XValue = xValue;
            YValues = yValues;
        }

        public object XValue { get; private set; }

        public double[] YValues { get; private set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public int AddXY(object xValue, params object[] yValue)
        {
            double[] values = new double[yValue == null ? 0 : yValue.Length];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = ToDouble(yValue[i]);
            }
            Add(new DataPoint(xValue, values));
            series.Changed();
            return Count - 1;
        }

        internal static double ToDouble(object value)
        {
            if (value == null || value is DBNull)
            {
                return double.NaN;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToOADate();
            }
            string text = value as string;
            if (text == null)
            {
                return Convert.ToDouble(value, CultureInfo.CurrentCulture);
            }
            double result;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out result)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            throw new ArgumentException("'" + text + "' is not a number.");
        }
    }

    public class Series : ChartNamedElement
    {
        private SeriesChartType chartType = SeriesChartType.Column;

        public Series() : this(null, 1)
        {
        }

        public Series(string name) : this(name, 1)
        {
        }

        public Series(string name, int yValues)
        {
            Name = name;
            YValuesPerPoint = yValues;
            XValueType = ChartValueType.Auto;
            Points = new DataPointCollection(this);
        }

        public SeriesChartType ChartType
        {
            get { return chartType; }
            set { chartType = value; Changed(); }
        }

        /// <summary>
        /// Stored but never read when drawing in this stub, which finds dates from the X values
        /// themselves. The real Series uses XValueType to decide how X values are treated and
        /// labelled.
        /// </summary>
        public ChartValueType XValueType { get; set; }

        public int YValuesPerPoint { get; set; }

        public DataPointCollection Points { get; private set; }

        public override string ToString()
        {
            return "Series-" + Name;
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette =
        {
            Color.RoyalBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkOrchid, Color.Goldenrod, Color.Teal
        };

        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            Legends = new LegendCollection(this);
            Titles = new TitleCollection(this);
            Series = new SeriesCollection(this);
            BackColor = Color.White;
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public ChartAreaCollection ChartAreas { get; private set; }

        public LegendCollection Legends { get; private set; }

        public TitleCollection Titles { get; private set; }

        public SeriesCollection Series { get; private set; }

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
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle plot = new Rectangle(8, 8, Math.Max(Width - 16, 1), Math.Max(Height - 16, 1));
            using (Font titleFont = new Font(Font.FontFamily, Font.Size + 2, FontStyle.Bold))
            using (Brush textBrush = new SolidBrush(ForeColor))
            {
                foreach (Title title in Titles)
                {
                    if (title.Text.Length == 0)
                    {
                        continue;
                    }
                    SizeF size = g.MeasureString(title.Text, titleFont);
                    if (title.Docking == Docking.Left)
                    {
                        GraphicsState state = g.Save();
                        g.TranslateTransform(plot.Left, plot.Top + plot.Height / 2 + size.Width / 2);
                        g.RotateTransform(-90);
                        g.DrawString(title.Text, titleFont, textBrush, 0, 0);
                        g.Restore(state);
                        plot = new Rectangle(plot.Left + (int)size.Height + 4, plot.Top, plot.Width - (int)size.Height - 4, plot.Height);
                    }
                    else if (title.Docking == Docking.Bottom)
                    {
                        g.DrawString(title.Text, titleFont, textBrush, plot.Left + (plot.Width - size.Width) / 2, plot.Bottom - size.Height);
                        plot = new Rectangle(plot.Left, plot.Top, plot.Width, plot.Height - (int)size.Height - 4);
                    }
                    else if (title.Docking == Docking.Right)
                    {
                        g.DrawString(title.Text, titleFont, textBrush, plot.Right - size.Width, plot.Top);
                        plot = new Rectangle(plot.Left, plot.Top, plot.Width - (int)size.Width - 4, plot.Height);
                    }
                    else
                    {
                        g.DrawString(title.Text, titleFont, textBrush, plot.Left + (plot.Width - size.Width) / 2, plot.Top);
                        plot = new Rectangle(plot.Left, plot.Top + (int)size.Height + 4, plot.Width, plot.Height - (int)size.Height - 4);
                    }
                }
                if (ChartAreas.Count == 0)
                {
                    return;
                }
                if (Legends.Count > 0 && Series.Count > 0)
                {
                    float legendWidth = 0;
                    foreach (Series series in Series)
                    {
                        legendWidth = Math.Max(legendWidth, g.MeasureString(series.Name, Font).Width + 24);
                    }
                    float y = plot.Top + 4;
                    for (int i = 0; i < Series.Count; i++)
                    {
                        using (Brush brush = new SolidBrush(Palette[i % Palette.Length]))
                        {
                            g.FillRectangle(brush, plot.Right - legendWidth, y + 3, 12, 8);
                        }
                        g.DrawString(Series[i].Name, Font, textBrush, plot.Right - legendWidth + 16, y);
                        y += Font.Height + 2;
                    }
                    plot = new Rectangle(plot.Left, plot.Top, plot.Width - (int)legendWidth - 8, plot.Height);
                }
                // Only the first chart area is drawn, and every series goes into it. The real
                // Chart draws each area and places each series in the area named by its ChartArea
                // property, which this stub's Series does not have.
                DrawArea(g, ChartAreas[0], plot, textBrush);
            }
        }

        private void DrawArea(Graphics g, ChartArea area, Rectangle bounds, Brush textBrush)
        {
            // X is the point's value when every X is a date or a number, otherwise its position.
            bool byIndex = false;
            bool dates = false;
            List<double> xs = new List<double>();
            double minY = double.MaxValue;
            double maxY = double.MinValue;
            foreach (Series series in Series)
            {
                foreach (DataPoint point in series.Points)
                {
                    if (point.XValue is DateTime)
                    {
                        dates = true;
                    }
                    else if (!byIndex)
                    {
                        try
                        {
                            DataPointCollection.ToDouble(point.XValue);
                        }
                        catch (Exception)
                        {
                            byIndex = true;
                        }
                    }
                    foreach (double y in point.YValues)
                    {
                        if (!double.IsNaN(y))
                        {
                            minY = Math.Min(minY, y);
                            maxY = Math.Max(maxY, y);
                        }
                    }
                }
            }
            if (minY > maxY)
            {
                minY = 0;
                maxY = 1;
            }
            if (minY > 0)
            {
                minY = 0;
            }
            if (maxY == minY)
            {
                maxY = minY + 1;
            }
            SizeF labelSize = g.MeasureString(maxY.ToString("0.##", CultureInfo.CurrentCulture) + "0", Font);
            Rectangle plot = new Rectangle(bounds.Left + (int)labelSize.Width + 4, bounds.Top + 4,
                Math.Max(bounds.Width - (int)labelSize.Width - 12, 1), Math.Max(bounds.Height - Font.Height - 12, 1));
            using (Pen axisPen = new Pen(Color.Black, Math.Max(area.AxisX.LineWidth, 1)))
            using (Pen gridPen = new Pen(Color.LightGray, Math.Max(area.AxisY.MajorGrid.LineWidth, 1)))
            {
                for (int i = 0; i <= 4; i++)
                {
                    double value = minY + (maxY - minY) * i / 4;
                    float y = plot.Bottom - (float)(plot.Height * i / 4.0);
                    if (area.AxisY.MajorGrid.LineWidth > 0 && i > 0)
                    {
                        g.DrawLine(gridPen, plot.Left, y, plot.Right, y);
                    }
                    string label = value.ToString("0.##", CultureInfo.CurrentCulture);
                    SizeF size = g.MeasureString(label, Font);
                    g.DrawString(label, Font, textBrush, plot.Left - size.Width - 2, y - size.Height / 2);
                }
                if (area.AxisX.LineWidth > 0)
                {
                    g.DrawLine(axisPen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                }
                if (area.AxisY.LineWidth > 0)
                {
                    g.DrawLine(axisPen, plot.Left, plot.Top, plot.Left, plot.Bottom);
                }
            }
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            foreach (Series series in Series)
            {
                for (int i = 0; i < series.Points.Count; i++)
                {
                    double x = byIndex ? i + 1 : DataPointCollection.ToDouble(series.Points[i].XValue);
                    minX = Math.Min(minX, x);
                    maxX = Math.Max(maxX, x);
                }
            }
            if (minX > maxX)
            {
                return;
            }
            if (maxX == minX)
            {
                maxX = minX + 1;
            }
            string first = "";
            string last = "";
            for (int s = 0; s < Series.Count; s++)
            {
                Series series = Series[s];
                List<PointF> points = new List<PointF>();
                for (int i = 0; i < series.Points.Count; i++)
                {
                    DataPoint point = series.Points[i];
                    if (point.YValues.Length == 0 || double.IsNaN(point.YValues[0]))
                    {
                        continue;
                    }
                    double x = byIndex ? i + 1 : DataPointCollection.ToDouble(point.XValue);
                    float px = plot.Left + (float)((x - minX) / (maxX - minX) * plot.Width);
                    float py = plot.Bottom - (float)((point.YValues[0] - minY) / (maxY - minY) * plot.Height);
                    points.Add(new PointF(px, py));
                    string label = dates && point.XValue is DateTime
                        ? ((DateTime)point.XValue).ToString("g", CultureInfo.CurrentCulture)
                        : Convert.ToString(point.XValue, CultureInfo.CurrentCulture);
                    if (x == minX)
                    {
                        first = label;
                    }
                    if (x == maxX)
                    {
                        last = label;
                    }
                }
                using (Pen pen = new Pen(Palette[s % Palette.Length], 2))
                using (Brush brush = new SolidBrush(Palette[s % Palette.Length]))
                {
                    if (series.ChartType == SeriesChartType.Column)
                    {
                        foreach (PointF p in points)
                        {
                            g.FillRectangle(brush, p.X - 3, p.Y, 6, plot.Bottom - p.Y);
                        }
                    }
                    else if (series.ChartType == SeriesChartType.Point || points.Count == 1)
                    {
                        foreach (PointF p in points)
                        {
                            g.FillEllipse(brush, p.X - 3, p.Y - 3, 6, 6);
                        }
                    }
                    else if (points.Count > 1)
                    {
                        // Line and Spline both draw straight segments between the points in this
                        // stub. The real Chart draws a Spline as a smooth curve.
                        g.DrawLines(pen, points.ToArray());
                    }
                }
            }
            g.DrawString(first ?? "", Font, textBrush, plot.Left, plot.Bottom + 4);
            SizeF lastSize = g.MeasureString(last ?? "", Font);
            g.DrawString(last ?? "", Font, textBrush, plot.Right - lastSize.Width, plot.Bottom + 4);
        }
    }
}
