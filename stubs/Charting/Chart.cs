// Stand-in for System.Windows.Forms.DataVisualization.Charting, whose Mono build throws
// NotImplementedException. Only the members the logs window calls: each series is drawn
// as a line in its chart area, with its name in its legend. Names are unique in a collection.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Line,
        Spline
    }

    public class ElementPosition
    {
        public bool Auto = true;
        public float X;
        public float Y;
        public float Width;
        public float Height;

        internal RectangleF Within(RectangleF outer)
        {
            return new RectangleF(outer.X + outer.Width * X / 100f, outer.Y + outer.Height * Y / 100f,
                outer.Width * Width / 100f, outer.Height * Height / 100f);
        }
    }

    public abstract class ChartNamedElement
    {
        public string Name { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ElementPosition Position { get; } = new ElementPosition();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();
    }

    public class Legend : ChartNamedElement
    {
        public ElementPosition Position { get; } = new ElementPosition();
    }

    public class DataPoint
    {
        public double XValue;
        public double YValue;
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public void AddXY(double x, double y)
        {
            Add(new DataPoint { XValue = x, YValue = y });
        }
    }

    public class Series : ChartNamedElement
    {
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class NamedCollection<T> : Collection<T> where T : ChartNamedElement, new()
    {
        public T this[string name]
        {
            get
            {
                T item = this.FirstOrDefault(element => element.Name == name);
                if (item == null)
                {
                    throw new ArgumentException("No element named " + name);
                }
                return item;
            }
        }

        public T Add(string name)
        {
            T item = new T { Name = name };
            Add(item);
            return item;
        }

        protected override void InsertItem(int index, T item)
        {
            if (this.Any(element => element.Name == item.Name))
            {
                throw new ArgumentException("An element named " + item.Name + " already exists");
            }
            base.InsertItem(index, item);
        }
    }

    public class ChartAreaCollection : NamedCollection<ChartArea> { }

    public class LegendCollection : NamedCollection<Legend> { }

    public class SeriesCollection : NamedCollection<Series> { }

    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] Palette = { Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.Firebrick, Color.MediumPurple, Color.Sienna };

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public SeriesCollection Series { get; } = new SeriesCollection();

        public Chart()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RectangleF client = ClientRectangle;
            for (int i = 0; i < ChartAreas.Count; i++)
            {
                ChartArea area = ChartAreas[i];
                RectangleF box = area.Position.Auto
                    ? new RectangleF(0, client.Height * i / ChartAreas.Count, client.Width * 0.85f, client.Height / ChartAreas.Count)
                    : area.Position.Within(client);
                RectangleF plot = area.InnerPlotPosition.Auto
                    ? RectangleF.Inflate(box, -box.Width * 0.05f, -box.Height * 0.1f)
                    : area.InnerPlotPosition.Within(box);
                e.Graphics.DrawRectangle(Pens.Gray, plot.X, plot.Y, plot.Width, plot.Height);
                for (int s = 0; s < Series.Count; s++)
                {
                    if (Series[s].ChartArea == area.Name)
                    {
                        DrawSeries(e.Graphics, Series[s], plot, Palette[s % Palette.Length]);
                    }
                }
            }
            for (int i = 0; i < Legends.Count; i++)
            {
                Legend legend = Legends[i];
                RectangleF box = legend.Position.Auto
                    ? new RectangleF(client.Width * 0.85f, client.Height * i / Legends.Count, client.Width * 0.15f, client.Height / Legends.Count)
                    : legend.Position.Within(client);
                float y = box.Y + 4;
                for (int s = 0; s < Series.Count; s++)
                {
                    if (Series[s].Legend == legend.Name)
                    {
                        using (Brush brush = new SolidBrush(Palette[s % Palette.Length]))
                        {
                            e.Graphics.FillRectangle(brush, box.X + 4, y + 4, 10, 4);
                            e.Graphics.DrawString(Series[s].Name, Font, Brushes.Black, box.X + 18, y);
                        }
                        y += Font.Height + 2;
                    }
                }
            }
        }

        private static void DrawSeries(Graphics graphics, Series series, RectangleF plot, Color color)
        {
            if (series.Points.Count < 2)
            {
                return;
            }
            double minX = series.Points.Min(p => p.XValue), maxX = series.Points.Max(p => p.XValue);
            double minY = series.Points.Min(p => p.YValue), maxY = series.Points.Max(p => p.YValue);
            double spanX = maxX > minX ? maxX - minX : 1, spanY = maxY > minY ? maxY - minY : 1;
            PointF[] points = series.Points.Select(p => new PointF(
                plot.X + (float)((p.XValue - minX) / spanX * plot.Width),
                plot.Bottom - (float)((p.YValue - minY) / spanY * plot.Height))).ToArray();
            using (Pen pen = new Pen(color, 1.5f))
            {
                graphics.DrawLines(pen, points);
            }
        }
    }
}
