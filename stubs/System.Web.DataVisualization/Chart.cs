// Stand-in for the chart control of System.Web.DataVisualization, which Mono lacks: the members that the
// dashboard's bar and pie indicators call. Paint draws one series as bars, columns or a pie with
// System.Drawing, docks a legend of the custom items, and lists a MapArea per point (its ToolTip, and
// coordinates in percent of the chart size).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace System.Web.UI.DataVisualization.Charting
{
	public enum AntiAliasingStyles { None = 0, Text = 1, Graphics = 2, All = 3 }
	public enum SeriesChartType { Bar = 7, Column = 10, Pie = 17 }
	public enum GradientStyle { None, LeftRight, TopBottom }
	public enum Docking { Top, Right, Bottom, Left }
	public enum MapAreaShape { Rectangle, Circle, Polygon }
	[Flags] public enum LabelAutoFitStyles { None = 0, LabelsAngleStep30 = 16 }

	/// <summary>Items found by name, as the chart's Series, Legends and ChartAreas are.</summary>
	public class NamedCollection<T> : List<T> where T : class
	{
		private readonly Func<T, string> name;
		internal NamedCollection(Func<T, string> name) { this.name = name; }
		/// <summary>
		/// A name that is not in the collection gives null here, unlike the library, whose name
		/// indexer throws an ArgumentException.
		/// </summary>
		public T this[string key] { get { return Find(i => name(i) == key); } }
	}

	/// <summary>Custom attributes ("PieStartAngle", "Exploded", ...) by name.</summary>
	public class CustomProperties
	{
		private readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public string this[string name]
		{
			get { string v; return values.TryGetValue(name, out v) ? v : null; }
			set { values[name] = value; }
		}
	}

	public class DataPoint : CustomProperties
	{
		public Color Color = Color.Empty;
		public bool IsValueShownAsLabel;
		public string ToolTip = "";
		public string AxisLabel = "";
		internal double Value;
	}

	public class DataPointCollection : List<DataPoint>
	{
		public void AddXY(object x, object y)
		{
			DataPoint p = new DataPoint();
			p.AxisLabel = Convert.ToString(x, CultureInfo.CurrentCulture);
			p.Value = Convert.ToDouble(y, CultureInfo.CurrentCulture);
			Add(p);
		}
	}

	public class Series : CustomProperties
	{
		public Series(string name) { Name = name; }
		public string Name;
		public SeriesChartType ChartType = SeriesChartType.Column;
		public bool IsVisibleInLegend = true;
		public string LabelFormat = "";
		public Color LabelForeColor = Color.Black;
		public readonly DataPointCollection Points = new DataPointCollection();
	}

	public class LegendItem
	{
		public Color Color;
		public string Name = "";
	}

	public class Legend
	{
		public Legend(string name) { Name = name; }
		public string Name;
		public bool Enabled = true;
		public Color BackColor = Color.Transparent;
		public Color ForeColor = Color.Black;
		public Font Font = new Font(FontFamily.GenericSansSerif, 8f);
		public Docking Docking = Docking.Right;
		public StringAlignment Alignment = StringAlignment.Near;
		public readonly List<LegendItem> CustomItems = new List<LegendItem>();
	}

	public class Grid
	{
		public bool Enabled = true;
		public double Interval;
	}

	public class Axis
	{
		public readonly Grid MajorGrid = new Grid();
		public readonly Grid MinorGrid = new Grid { Enabled = false };
		public double Minimum = double.NaN;
		public double Maximum = double.NaN;
		public double Interval;
		public bool IsLabelAutoFit = true;
		public LabelAutoFitStyles LabelAutoFitStyle;
	}

	public class ChartArea3DStyle
	{
		/// <summary>
		/// Paint never reads Enable3D, so charts are always drawn flat, unlike the library, which
		/// draws them in 3D when it is set.
		/// </summary>
		public bool Enable3D;
	}

	public class ChartArea
	{
		public ChartArea(string name) { Name = name; }
		public string Name;
		public Color BackColor = Color.Transparent;
		public readonly Axis AxisX = new Axis();
		public readonly Axis AxisY = new Axis();
		public readonly ChartArea3DStyle Area3DStyle = new ChartArea3DStyle();
	}

	public class MapArea
	{
		public string ToolTip = "";
		public MapAreaShape Shape;
		public float[] Coordinates;
	}

	public class Chart
	{
		public AntiAliasingStyles AntiAliasing = AntiAliasingStyles.All;
		public GradientStyle BackGradientStyle = GradientStyle.None;
		public Color BackColor = Color.White;
		public Color BackSecondaryColor = Color.Empty;
		public readonly NamedCollection<Series> Series = new NamedCollection<Series>(s => s.Name);
		public readonly NamedCollection<Legend> Legends = new NamedCollection<Legend>(l => l.Name);
		public readonly NamedCollection<ChartArea> ChartAreas = new NamedCollection<ChartArea>(a => a.Name);
		public readonly List<MapArea> MapAreas = new List<MapArea>();

		public void Paint(Graphics g, Rectangle bounds)
		{
			MapAreas.Clear();
			// Any style but None, Text alone included, sets only the smoothing mode for shapes.
			// The library applies antialiasing to text and to graphics separately, by the two
			// flags.
			if (AntiAliasing != AntiAliasingStyles.None) g.SmoothingMode = SmoothingMode.AntiAlias;
			if (BackGradientStyle != GradientStyle.None && !BackSecondaryColor.IsEmpty)
				using (Brush b = new LinearGradientBrush(bounds, BackColor, BackSecondaryColor, BackGradientStyle == GradientStyle.TopBottom ? 90f : 0f))
					g.FillRectangle(b, bounds);
			else
				using (Brush b = new SolidBrush(BackColor)) g.FillRectangle(b, bounds);

			RectangleF plot = bounds;
			foreach (Legend legend in Legends) plot = DrawLegend(g, legend, plot);
			if (Series.Count == 0) return;
			// Only the first chart area and the first series are drawn. The library draws every
			// series in its chart area.
			ChartArea area = ChartAreas.Count > 0 ? ChartAreas[0] : new ChartArea("");
			plot.Inflate(-6, -6);
			using (Brush b = new SolidBrush(area.BackColor)) g.FillRectangle(b, plot);
			Series series = Series[0];
			if (series.ChartType == SeriesChartType.Pie) DrawPie(g, series, plot, bounds);
			else DrawBars(g, series, area, plot, bounds);
		}

		private RectangleF DrawLegend(Graphics g, Legend legend, RectangleF plot)
		{
			// Only the custom items are listed, and Alignment is ignored, so a Top or Bottom box
			// is always centred. The library's legend also lists the series, or a pie's points, by
			// itself.
			if (!legend.Enabled || legend.CustomItems.Count == 0) return plot;
			float row = legend.Font.GetHeight(g) + 2, width = 0;
			foreach (LegendItem item in legend.CustomItems) width = Math.Max(width, g.MeasureString(item.Name, legend.Font).Width + row + 6);
			float height = row * legend.CustomItems.Count;
			RectangleF box;
			switch (legend.Docking)
			{
				case Docking.Left: box = new RectangleF(plot.X, plot.Y, width, height); plot = new RectangleF(plot.X + width, plot.Y, plot.Width - width, plot.Height); break;
				case Docking.Top: box = new RectangleF(plot.X + (plot.Width - width) / 2, plot.Y, width, height); plot = new RectangleF(plot.X, plot.Y + height, plot.Width, plot.Height - height); break;
				case Docking.Bottom: box = new RectangleF(plot.X + (plot.Width - width) / 2, plot.Bottom - height, width, height); plot = new RectangleF(plot.X, plot.Y, plot.Width, plot.Height - height); break;
				default: box = new RectangleF(plot.Right - width, plot.Y, width, height); plot = new RectangleF(plot.X, plot.Y, plot.Width - width, plot.Height); break;
			}
			using (Brush back = new SolidBrush(legend.BackColor)) g.FillRectangle(back, box);
			using (Brush text = new SolidBrush(legend.ForeColor))
				for (int i = 0; i < legend.CustomItems.Count; i++)
				{
					LegendItem item = legend.CustomItems[i];
					float y = box.Y + i * row;
					using (Brush swatch = new SolidBrush(item.Color)) g.FillRectangle(swatch, box.X + 2, y + 2, row - 4, row - 4);
					g.DrawString(item.Name, legend.Font, text, box.X + row + 2, y);
				}
			return plot;
		}

		private void DrawBars(Graphics g, Series series, ChartArea area, RectangleF plot, Rectangle bounds)
		{
			bool horizontal = series.ChartType == SeriesChartType.Bar;
			// No axis lines or axis labels are drawn, and AxisX, the axes' Interval, MinorGrid and
			// the label fitting settings are never read, unlike the library.
			double min = double.IsNaN(area.AxisY.Minimum) ? Math.Min(0, MinOf(series)) : area.AxisY.Minimum;
			double max = double.IsNaN(area.AxisY.Maximum) ? Math.Max(0, MaxOf(series)) : area.AxisY.Maximum;
			if (max <= min) max = min + 1;
			using (Pen grid = new Pen(Color.LightGray))
				if (area.AxisY.MajorGrid.Enabled && area.AxisY.MajorGrid.Interval > 0)
					for (double v = min; v <= max; v += area.AxisY.MajorGrid.Interval)
					{
						float at = (float)((v - min) / (max - min));
						if (horizontal) g.DrawLine(grid, plot.X + at * plot.Width, plot.Y, plot.X + at * plot.Width, plot.Bottom);
						else g.DrawLine(grid, plot.X, plot.Bottom - at * plot.Height, plot.Right, plot.Bottom - at * plot.Height);
					}
			int n = series.Points.Count;
			if (n == 0) return;
			float slot = (horizontal ? plot.Height : plot.Width) / n;
			for (int i = 0; i < n; i++)
			{
				DataPoint p = series.Points[i];
				float from = (float)((Math.Max(min, Math.Min(max, 0)) - min) / (max - min));
				float to = (float)((Math.Max(min, Math.Min(max, p.Value)) - min) / (max - min));
				RectangleF bar = horizontal
					? new RectangleF(plot.X + Math.Min(from, to) * plot.Width, plot.Y + i * slot + slot * 0.15f, Math.Abs(to - from) * plot.Width, slot * 0.7f)
					: new RectangleF(plot.X + i * slot + slot * 0.15f, plot.Bottom - Math.Max(from, to) * plot.Height, slot * 0.7f, Math.Abs(to - from) * plot.Height);
				using (Brush b = new SolidBrush(p.Color.IsEmpty ? Color.SteelBlue : p.Color)) g.FillRectangle(b, bar);
				if (p.IsValueShownAsLabel)
					using (Brush t = new SolidBrush(series.LabelForeColor))
						g.DrawString(Label(series, p.Value), SystemFonts.DefaultFont, t, horizontal ? bar.Right + 2 : bar.X, horizontal ? bar.Y : bar.Y - 14);
				MapAreas.Add(new MapArea { ToolTip = p.ToolTip, Shape = MapAreaShape.Rectangle, Coordinates = Percent(bounds, bar.Left, bar.Top, bar.Right, bar.Bottom) });
			}
		}

		private void DrawPie(Graphics g, Series series, RectangleF plot, Rectangle bounds)
		{
			double total = 0;
			foreach (DataPoint p in series.Points) total += Math.Max(0, p.Value);
			if (total <= 0) return;
			float size = Math.Min(plot.Width, plot.Height);
			RectangleF pie = new RectangleF(plot.X + (plot.Width - size) / 2, plot.Y + (plot.Height - size) / 2, size, size);
			// Only PieStartAngle and PieLabelStyle are read. Exploded and the other custom
			// attributes have no effect here, unlike the library.
			float start = series["PieStartAngle"] == null ? 0f : float.Parse(series["PieStartAngle"], CultureInfo.InvariantCulture);
			float cx = pie.X + size / 2, cy = pie.Y + size / 2;
			foreach (DataPoint p in series.Points)
			{
				float sweep = (float)(Math.Max(0, p.Value) / total * 360.0);
				using (Brush b = new SolidBrush(p.Color.IsEmpty ? Color.SteelBlue : p.Color)) g.FillPie(b, pie.X, pie.Y, size, size, start, sweep);
				if (series["PieLabelStyle"] != "Disabled")
				{
					double mid = (start + sweep / 2) * Math.PI / 180;
					float r = series["PieLabelStyle"] == "Outside" ? size / 2 + 8 : size / 3;
					using (Brush t = new SolidBrush(series.LabelForeColor))
						g.DrawString(p.AxisLabel, SystemFonts.DefaultFont, t, cx + (float)Math.Cos(mid) * r, cy + (float)Math.Sin(mid) * r);
				}
				List<float> polygon = new List<float> { cx, cy };
				for (float a = start; a <= start + sweep; a += Math.Max(1f, sweep / 8))
				{
					polygon.Add(cx + (float)Math.Cos(a * Math.PI / 180) * size / 2);
					polygon.Add(cy + (float)Math.Sin(a * Math.PI / 180) * size / 2);
				}
				MapAreas.Add(new MapArea { ToolTip = p.ToolTip, Shape = MapAreaShape.Polygon, Coordinates = Percent(bounds, polygon.ToArray()) });
				start += sweep;
			}
		}

		private static string Label(Series series, double value)
		{
			string format = series.LabelFormat.Trim('{', '}');
			return string.IsNullOrEmpty(format) ? value.ToString(CultureInfo.CurrentCulture) : value.ToString(format, CultureInfo.CurrentCulture);
		}

		private static double MinOf(Series s) { double m = 0; foreach (DataPoint p in s.Points) m = Math.Min(m, p.Value); return m; }
		private static double MaxOf(Series s) { double m = 0; foreach (DataPoint p in s.Points) m = Math.Max(m, p.Value); return m; }

		private static float[] Percent(Rectangle bounds, params float[] xy)
		{
			float[] result = new float[xy.Length];
			for (int i = 0; i < xy.Length; i++)
				result[i] = i % 2 == 0 ? (xy[i] - bounds.X) * 100f / bounds.Width : (xy[i] - bounds.Y) * 100f / bounds.Height;
			return result;
		}
	}
}
