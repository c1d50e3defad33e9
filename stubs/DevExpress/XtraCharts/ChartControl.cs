// Stand-in for the DevExpress WinForms suite (DevExpress.XtraCharts.ChartControl), written from the project's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
	/// <summary>
	/// A chart drawn with GDI+: titles, a legend, and the series of an XY diagram over a date axis (areas, stacked bars
	/// and lines) with value and date labels.
	/// </summary>
	public class ChartControl : Control, ISupportInitialize
	{
		private static readonly Color[] _defaultColors = { Color.SteelBlue, Color.IndianRed, Color.OliveDrab, Color.DarkOrange, Color.MediumPurple, Color.Teal };
		private readonly SeriesCollection _series = new SeriesCollection();

		/// <summary>Creates the chart.</summary>
		public ChartControl()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			_series.Changed = Invalidate;
		}

		/// <summary>The border.</summary>
		public RectangularBorder Border { get; } = new RectangularBorder();
		/// <summary>The diagram.</summary>
		public Diagram Diagram { get; set; } = new XYDiagram();
		/// <summary>The legend.</summary>
		public Legend Legend { get; } = new Legend();
		/// <summary>Name of the palette in use.</summary>
		public string PaletteName { get; set; }
		/// <summary>The named palettes.</summary>
		public PaletteRepository PaletteRepository { get; } = new PaletteRepository();
		/// <summary>The series.</summary>
		public SeriesCollection Series { get { return _series; } }
		/// <summary>Settings new series start from.</summary>
		public SeriesBase SeriesTemplate { get; } = new SeriesBase();
		/// <summary>Distance between side-by-side bars.</summary>
		public int SideBySideBarDistanceFixed { get; set; }
		/// <summary>The titles.</summary>
		public ChartTitleCollection Titles { get; } = new ChartTitleCollection();

		private Color ColorOf(Series aSeries, int aIndex)
		{
			if (aSeries.View != null && !aSeries.View.Color.IsEmpty) return aSeries.View.Color;
			Palette palette;
			if (PaletteName != null && PaletteRepository.TryGetValue(PaletteName, out palette) && palette.Count > 0) return palette[aIndex % palette.Count].Color;
			return _defaultColors[aIndex % _defaultColors.Length];
		}

		/// <summary>Draws the chart.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			Rectangle area = ClientRectangle;
			area.Inflate(-6, -4);
			foreach (ChartTitle title in Titles.Where(t => t.Visible && !string.IsNullOrEmpty(t.Text)))
			{
				Font font = title.Font ?? Font;
				TextRenderer.DrawText(g, title.Text, font, new Rectangle(area.X, area.Y, area.Width, font.Height + 4), title.TextColor, TextFormatFlags.HorizontalCenter);
				area = Rectangle.FromLTRB(area.Left, area.Top + font.Height + 4, area.Right, area.Bottom);
			}
			List<Series> shown = _series.Where(s => s.Visible).ToList();
			area = DrawLegend(g, area, shown);
			XYDiagram diagram = Diagram as XYDiagram;
			if (diagram != null) DrawDiagram(g, area, diagram, shown);
			if (Border.Visible) g.DrawRectangle(SystemPens.ControlDark, 0, 0, Width - 1, Height - 1);
		}

		private Rectangle DrawLegend(Graphics aGraphics, Rectangle aArea, List<Series> aShown)
		{
			if (aShown.Count == 0) return aArea;
			int height = Font.Height + 4;
			bool horizontal = Legend.Direction == LegendDirection.LeftToRight || Legend.Direction == LegendDirection.RightToLeft;
			List<int> widths = aShown.Select(s => TextRenderer.MeasureText(s.Name ?? string.Empty, Font).Width + 20).ToList();
			Size size = horizontal ? new Size(widths.Sum(), height) : new Size(widths.Max(), height * aShown.Count);
			bool below = Legend.AlignmentVertical == LegendAlignmentVertical.BottomOutside || Legend.AlignmentVertical == LegendAlignmentVertical.TopOutside;
			int x = Legend.AlignmentHorizontal == LegendAlignmentHorizontal.Left || Legend.AlignmentHorizontal == LegendAlignmentHorizontal.LeftOutside ? aArea.Left
				: Legend.AlignmentHorizontal == LegendAlignmentHorizontal.Center ? aArea.Left + (aArea.Width - size.Width) / 2 : aArea.Right - size.Width;
			int y = Legend.AlignmentVertical == LegendAlignmentVertical.TopOutside || Legend.AlignmentVertical == LegendAlignmentVertical.Top ? aArea.Top : aArea.Bottom - size.Height;
			Rectangle bounds = new Rectangle(x, y, size.Width, size.Height);
			if (!Legend.BackColor.IsEmpty) using (Brush brush = new SolidBrush(Legend.BackColor)) aGraphics.FillRectangle(brush, bounds);
			for (int i = 0; i < aShown.Count; i++)
			{
				// The stub draws BottomToTop entries in the same order as TopToBottom, and
				// RightToLeft entries in the same order as LeftToRight; DevExpress lists the
				// entries in the reversed order.
				Point at = horizontal ? new Point(x + widths.Take(i).Sum(), y) : new Point(x, y + i * height);
				using (Brush brush = new SolidBrush(ColorOf(aShown[i], _series.IndexOf(aShown[i]))))
					aGraphics.FillRectangle(brush, at.X + 2, at.Y + height / 2 - 5, 10, 10);
				TextRenderer.DrawText(aGraphics, aShown[i].Name, Font, new Point(at.X + 16, at.Y + 2), ForeColor);
			}
			// Only a RightOutside legend gives up width beside the diagram. A LeftOutside legend
			// overlaps the plot's left side here, and a Center vertical alignment puts the legend
			// at the bottom. DevExpress keeps outside legends clear of the diagram and centres a
			// Center-aligned legend vertically.
			if (!below && Legend.AlignmentHorizontal == LegendAlignmentHorizontal.RightOutside) return Rectangle.FromLTRB(aArea.Left, aArea.Top, bounds.Left - 4, aArea.Bottom);
			return Legend.AlignmentVertical == LegendAlignmentVertical.TopOutside ? Rectangle.FromLTRB(aArea.Left, bounds.Bottom + 2, aArea.Right, aArea.Bottom)
				: Rectangle.FromLTRB(aArea.Left, aArea.Top, aArea.Right, bounds.Top - 2);
		}

		private void DrawDiagram(Graphics aGraphics, Rectangle aArea, XYDiagram aDiagram, List<Series> aShown)
		{
			List<SeriesPoint> points = aShown.SelectMany(s => s.Points).Where(p => p.Values.Length > 0).ToList();
			if (points.Count == 0 || aArea.Width < 80 || aArea.Height < 40) return;
			DateTime first = points.Min(p => p.Argument), last = points.Max(p => p.Argument);
			List<Series> stacked = aShown.Where(s => s.View is StackedBarSeriesView).ToList();
			double minimum = points.Min(p => p.Values[0]), maximum = points.Max(p => p.Values[0]);
			foreach (IGrouping<DateTime, SeriesPoint> stack in stacked.SelectMany(s => s.Points).GroupBy(p => p.Argument))
			{
				maximum = Math.Max(maximum, stack.Where(p => p.Values[0] > 0).Sum(p => p.Values[0]));
				minimum = Math.Min(minimum, stack.Where(p => p.Values[0] < 0).Sum(p => p.Values[0]));
			}
			if (stacked.Count > 0 || aShown.Any(s => s.View is AreaSeriesView) || aDiagram.AxisY.Range.AlwaysShowZeroLevel) { minimum = Math.Min(0, minimum); maximum = Math.Max(0, maximum); }
			if (maximum <= minimum) maximum = minimum + 1;
			double step = NiceStep((maximum - minimum) / 5);
			minimum = Math.Floor(minimum / step) * step;
			maximum = Math.Ceiling(maximum / step) * step;
			int labelWidth = Enumerable.Range(0, (int)Math.Round((maximum - minimum) / step) + 1)
				.Max(i => TextRenderer.MeasureText(aDiagram.AxisY.NumericOptions.ToText(minimum + i * step), Font).Width);
			Font xFont = aDiagram.AxisX.Label.Font ?? Font;
			// The layout leaves no room for AxisLabel.Angle, Tickmarks.MinorVisible or MinorCount.
			// The stub draws axis labels unrotated and shows no minor tick marks, whereas
			// DevExpress rotates labels by Angle and draws minor tick marks between the major
			// ones.
			Rectangle plot = Rectangle.FromLTRB(aArea.Left + labelWidth + 8, aArea.Top + 4, aArea.Right - 8, aArea.Bottom - xFont.Height - 8);
			double days = Math.Max(1, (last - first).TotalDays);
			double slot = MedianDistance(points.Select(p => p.Argument.Ticks / (double)TimeSpan.TicksPerDay)) ?? 30;
			double left = first.Ticks / (double)TimeSpan.TicksPerDay - (stacked.Count > 0 ? slot / 2 : 0), span = days + (stacked.Count > 0 ? slot : 0);
			Func<DateTime, float> toX = d => (float)(plot.Left + (d.Ticks / (double)TimeSpan.TicksPerDay - left) / span * plot.Width);
			Func<double, float> toY = v => (float)(plot.Bottom - (v - minimum) / (maximum - minimum) * plot.Height);
			using (Pen axisX = new Pen(aDiagram.AxisX.Color), axisY = new Pen(aDiagram.AxisY.Color))
			{
				for (int i = 0; minimum + i * step <= maximum + step / 2; i++)
				{
					float y = toY(minimum + i * step);
					if (aDiagram.AxisY.Interlaced && i % 2 == 1 && y > plot.Top)
						using (Brush band = new SolidBrush(aDiagram.AxisY.InterlacedColor)) aGraphics.FillRectangle(band, plot.Left, y, plot.Width, Math.Min(plot.Height, (float)(plot.Height * step / (maximum - minimum))));
					aGraphics.DrawLine(axisY, plot.Left - aDiagram.AxisY.Tickmarks.Length, y, plot.Left, y);
					string label = aDiagram.AxisY.NumericOptions.ToText(minimum + i * step);
					TextRenderer.DrawText(aGraphics, label, Font, new Rectangle(aArea.Left, (int)y - Font.Height / 2, labelWidth + 2, Font.Height), ForeColor, TextFormatFlags.Right);
				}
				DrawSeries(aGraphics, aShown, stacked, toX, toY, slot / span * plot.Width);
				aGraphics.DrawLine(axisY, plot.Left, plot.Top, plot.Left, plot.Bottom);
				aGraphics.DrawLine(axisX, plot.Left, toY(Math.Max(minimum, Math.Min(0, maximum))), plot.Right, toY(Math.Max(minimum, Math.Min(0, maximum))));
				// Week, Day and the finer units fall back to monthly ticks here, while DevExpress
				// steps the axis by the chosen unit.
				int months = aDiagram.AxisX.DateTimeMeasureUnit == DateTimeMeasurementUnit.Quarter ? 3 : aDiagram.AxisX.DateTimeMeasureUnit == DateTimeMeasurementUnit.Year ? 12 : 1;
				int lastRight = int.MinValue;
				for (DateTime tick = new DateTime(first.Year, (first.Month - 1) / months * months + 1, 1); tick <= last; tick = tick.AddMonths(months))
				{
					float x = toX(tick);
					if (x < plot.Left) continue;
					aGraphics.DrawLine(axisX, x, plot.Bottom, x, plot.Bottom + aDiagram.AxisX.Tickmarks.Length);
					string label = aDiagram.AxisX.DateTimeOptions.ToText(tick);
					Size size = TextRenderer.MeasureText(label, xFont);
					if (x - size.Width / 2 <= lastRight) continue;
					TextRenderer.DrawText(aGraphics, label, xFont, new Point((int)x - size.Width / 2, plot.Bottom + 4), ForeColor);
					lastRight = (int)x + size.Width / 2;
				}
			}
		}

		/// <summary>
		/// Series.Label is never read, so the stub draws no point labels even when the label's
		/// Visible is true. DevExpress draws them. SideBySideBarDistanceFixed is also ignored.
		/// </summary>
		private void DrawSeries(Graphics aGraphics, List<Series> aShown, List<Series> aStacked, Func<DateTime, float> aToX, Func<double, float> aToY, double aSlotWidth)
		{
			foreach (Series series in aShown.Where(s => s.View is AreaSeriesView))
			{
				List<SeriesPoint> points = series.Points.OrderBy(p => p.Argument).ToList();
				if (points.Count < 2) continue;
				List<PointF> polygon = points.Select(p => new PointF(aToX(p.Argument), aToY(p.Values[0]))).ToList();
				polygon.Add(new PointF(polygon[polygon.Count - 1].X, aToY(0)));
				polygon.Add(new PointF(polygon[0].X, aToY(0)));
				Color color = ColorOf(series, _series.IndexOf(series));
				using (Brush brush = new SolidBrush(Color.FromArgb(255 - ((AreaSeriesView)series.View).Transparency, color))) aGraphics.FillPolygon(brush, polygon.ToArray());
			}
			Dictionary<DateTime, double> above = new Dictionary<DateTime, double>(), below = new Dictionary<DateTime, double>();
			foreach (Series series in aStacked)
			{
				float width = (float)(aSlotWidth * ((StackedBarSeriesView)series.View).BarWidth);
				using (Brush brush = new SolidBrush(ColorOf(series, _series.IndexOf(series))))
					foreach (SeriesPoint point in series.Points.Where(p => p.Values.Length > 0))
					{
						Dictionary<DateTime, double> stack = point.Values[0] >= 0 ? above : below;
						double start;
						stack.TryGetValue(point.Argument, out start);
						stack[point.Argument] = start + point.Values[0];
						float y1 = aToY(start), y2 = aToY(start + point.Values[0]);
						aGraphics.FillRectangle(brush, aToX(point.Argument) - width / 2, Math.Min(y1, y2), width, Math.Abs(y2 - y1));
					}
			}
			foreach (Series series in aShown.Where(s => s.View is LineSeriesView || s.View == null))
			{
				PointF[] line = series.Points.Where(p => p.Values.Length > 0).OrderBy(p => p.Argument).Select(p => new PointF(aToX(p.Argument), aToY(p.Values[0]))).ToArray();
				Color color = ColorOf(series, _series.IndexOf(series));
				using (Pen pen = new Pen(color, 2)) if (line.Length > 1) aGraphics.DrawLines(pen, line);
				LineSeriesView view = series.View as LineSeriesView;
				if (view != null && view.LineMarkerOptions.Visible)
					using (Brush brush = new SolidBrush(color))
						foreach (PointF point in line) aGraphics.FillEllipse(brush, point.X - view.LineMarkerOptions.Size / 2f, point.Y - view.LineMarkerOptions.Size / 2f, view.LineMarkerOptions.Size, view.LineMarkerOptions.Size);
			}
		}

		private static double NiceStep(double aRough)
		{
			double magnitude = Math.Pow(10, Math.Floor(Math.Log10(aRough)));
			double fraction = aRough / magnitude;
			return (fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10) * magnitude;
		}

		private static double? MedianDistance(IEnumerable<double> aValues)
		{
			List<double> sorted = aValues.Distinct().OrderBy(v => v).ToList();
			List<double> distances = sorted.Skip(1).Select((v, i) => v - sorted[i]).OrderBy(d => d).ToList();
			return distances.Count == 0 ? (double?)null : distances[distances.Count / 2];
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { Invalidate(); }
	}
}
