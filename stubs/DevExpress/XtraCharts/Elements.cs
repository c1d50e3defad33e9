// Stand-in for the DevExpress WinForms suite (DevExpress.XtraCharts chart elements), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraCharts
{
	/// <summary>How an argument axis is scaled.</summary>
	public enum ScaleType { Qualitative, Numerical, DateTime }

	/// <summary>Format of date labels.</summary>
	public enum DateTimeFormat { ShortDate, LongDate, ShortTime, LongTime, General, MonthAndDay, MonthAndYear, QuarterAndYear, Custom }

	/// <summary>Unit between date axis labels.</summary>
	public enum DateTimeMeasurementUnit { Millisecond, Second, Minute, Hour, Day, Week, Month, Quarter, Year }

	/// <summary>Horizontal place of the legend.</summary>
	public enum LegendAlignmentHorizontal { LeftOutside, Left, Center, Right, RightOutside }

	/// <summary>Vertical place of the legend.</summary>
	public enum LegendAlignmentVertical { TopOutside, Top, Center, Bottom, BottomOutside }

	/// <summary>Direction the legend lists its entries.</summary>
	public enum LegendDirection { TopToBottom, BottomToTop, LeftToRight, RightToLeft }

	/// <summary>Format of number labels.</summary>
	public enum NumericFormat { General, Scientific, Percent, Currency, FixedPoint, Number }

	/// <summary>A pair of colours of a palette.</summary>
	public class PaletteEntry
	{
		/// <summary>Creates the entry.</summary>
		public PaletteEntry(Color aColor, Color aColor2) { Color = aColor; Color2 = aColor2; }
		/// <summary>Main colour.</summary>
		internal Color Color { get; private set; }
		/// <summary>Second colour.</summary>
		internal Color Color2 { get; private set; }
	}

	/// <summary>The colours series take in turn.</summary>
	public class Palette : Collection<PaletteEntry>
	{
		/// <summary>Creates a palette of <paramref name="aEntries"/>.</summary>
		public Palette(params PaletteEntry[] aEntries) { foreach (PaletteEntry entry in aEntries) Add(entry); }
	}

	/// <summary>The named palettes of a chart.</summary>
	public class PaletteRepository : Dictionary<string, Palette>
	{
	}

	/// <summary>Visibility of a border.</summary>
	public class RectangularBorder
	{
		/// <summary>Whether the border shows.</summary>
		public bool Visible { get; set; } = true;
	}

	/// <summary>Visibility of a shadow.</summary>
	public class Shadow
	{
		/// <summary>Whether the shadow shows.</summary>
		public bool Visible { get; set; }
	}

	/// <summary>The legend.</summary>
	public class Legend
	{
		/// <summary>Horizontal place.</summary>
		public LegendAlignmentHorizontal AlignmentHorizontal { get; set; } = LegendAlignmentHorizontal.RightOutside;
		/// <summary>Vertical place.</summary>
		public LegendAlignmentVertical AlignmentVertical { get; set; }
		/// <summary>Background colour.</summary>
		public Color BackColor { get; set; }
		/// <summary>Direction of the entries.</summary>
		public LegendDirection Direction { get; set; }
	}

	/// <summary>A title of the chart.</summary>
	public class ChartTitle
	{
		/// <summary>Text.</summary>
		public string Text { get; set; }
		/// <summary>Font.</summary>
		public Font Font { get; set; }
		/// <summary>Text colour.</summary>
		public Color TextColor { get; set; } = Color.Black;
		/// <summary>Whether the text is antialiased.</summary>
		public bool Antialiasing { get; set; }
		/// <summary>Whether the title shows.</summary>
		public bool Visible { get; set; } = true;
	}

	/// <summary>The titles of a chart.</summary>
	public class ChartTitleCollection : Collection<ChartTitle>
	{
		/// <summary>Adds the titles.</summary>
		public void AddRange(ChartTitle[] aTitles) { foreach (ChartTitle title in aTitles) Add(title); }
	}

	/// <summary>Tick marks of an axis.</summary>
	public class Tickmarks
	{
		/// <summary>Length of the tick marks.</summary>
		public int Length { get; set; } = 5;
		/// <summary>Whether minor tick marks show.</summary>
		public bool MinorVisible { get; set; } = true;
	}

	/// <summary>The labels of an axis.</summary>
	public class AxisLabel
	{
		/// <summary>Rotation of the labels.</summary>
		public int Angle { get; set; }
		/// <summary>Font of the labels.</summary>
		public Font Font { get; set; }
	}

	/// <summary>The title of an axis.</summary>
	public class AxisTitle
	{
		/// <summary>Text.</summary>
		public string Text { get; set; }
		/// <summary>Font.</summary>
		public Font Font { get; set; }
		/// <summary>Text colour.</summary>
		public Color TextColor { get; set; } = Color.Black;
		/// <summary>Whether the text is antialiased.</summary>
		public bool Antialiasing { get; set; }
	}

	/// <summary>How dates are shown on an axis.</summary>
	public class DateTimeOptions
	{
		/// <summary>Format.</summary>
		public DateTimeFormat Format { get; set; } = DateTimeFormat.ShortDate;
		/// <summary>Format string of the Custom format.</summary>
		public string FormatString { get; set; }

		/// <summary>The label of <paramref name="aValue"/>.</summary>
		internal string ToText(DateTime aValue)
		{
			switch (Format)
			{
				case DateTimeFormat.Custom: return aValue.ToString(FormatString ?? "d");
				case DateTimeFormat.QuarterAndYear: return string.Format("Q{0} {1}", (aValue.Month - 1) / 3 + 1, aValue.Year);
				case DateTimeFormat.MonthAndYear: return aValue.ToString("y");
				case DateTimeFormat.LongDate: return aValue.ToLongDateString();
				default: return aValue.ToShortDateString();
			}
		}
	}

	/// <summary>How numbers are shown on an axis.</summary>
	public class NumericOptions
	{
		/// <summary>Format.</summary>
		public NumericFormat Format { get; set; }
		/// <summary>Number of decimals.</summary>
		public int Precision { get; set; } = 2;

		/// <summary>The label of <paramref name="aValue"/>.</summary>
		internal string ToText(double aValue)
		{
			switch (Format)
			{
				case NumericFormat.Currency: return aValue.ToString("C" + Precision);
				case NumericFormat.Percent: return aValue.ToString("P" + Precision);
				case NumericFormat.Number: return aValue.ToString("N" + Precision);
				case NumericFormat.FixedPoint: return aValue.ToString("F" + Precision);
				default: return aValue.ToString("G");
			}
		}
	}

	/// <summary>Range settings of an axis.</summary>
	public class Range
	{
		/// <summary>Whether zero is always in the range.</summary>
		public bool AlwaysShowZeroLevel { get; set; }
	}

	/// <summary>Base of the axes.</summary>
	public class Axis
	{
		/// <summary>Colour of the axis line.</summary>
		public Color Color { get; set; } = Color.Gray;
		/// <summary>Tick marks.</summary>
		public Tickmarks Tickmarks { get; } = new Tickmarks();
		/// <summary>Labels.</summary>
		public AxisLabel Label { get; } = new AxisLabel();
		/// <summary>Title.</summary>
		public AxisTitle Title { get; } = new AxisTitle();
		/// <summary>Range settings.</summary>
		public Range Range { get; } = new Range();
		/// <summary>Whether alternate bands between labels are coloured.</summary>
		public bool Interlaced { get; set; }
		/// <summary>Colour of the interlaced bands.</summary>
		public Color InterlacedColor { get; set; } = Color.FromArgb(24, Color.Gray);
		/// <summary>Number of minor tick marks between labels.</summary>
		public int MinorCount { get; set; } = 2;
	}

	/// <summary>The argument (date) axis.</summary>
	public class AxisX : Axis
	{
		/// <summary>How dates are shown.</summary>
		public DateTimeOptions DateTimeOptions { get; } = new DateTimeOptions();
		/// <summary>Unit between labels.</summary>
		public DateTimeMeasurementUnit DateTimeMeasureUnit { get; set; } = DateTimeMeasurementUnit.Month;
	}

	/// <summary>The value axis.</summary>
	public class AxisY : Axis
	{
		/// <summary>How numbers are shown.</summary>
		public NumericOptions NumericOptions { get; } = new NumericOptions();
	}

	/// <summary>Base of the diagrams.</summary>
	public class Diagram : ISupportInitialize
	{
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>A diagram with an argument axis and a value axis.</summary>
	public class XYDiagram : Diagram
	{
		/// <summary>The argument axis.</summary>
		public AxisX AxisX { get; } = new AxisX();
		/// <summary>The value axis.</summary>
		public AxisY AxisY { get; } = new AxisY();
		/// <summary>Shadow of the plot area.</summary>
		public Shadow Shadow { get; } = new Shadow();
	}

	/// <summary>A point marker.</summary>
	public class SimpleMarker
	{
		/// <summary>Size of the marker.</summary>
		public int Size { get; set; } = 6;
		/// <summary>Whether markers show.</summary>
		public bool Visible { get; set; } = true;
	}

	/// <summary>A line point marker.</summary>
	public class Marker : SimpleMarker
	{
	}

	/// <summary>Base of the series views.</summary>
	public class SeriesViewBase : ISupportInitialize
	{
		/// <summary>Colour of the series (empty = from the palette).</summary>
		public Color Color { get; set; }
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>A series drawn as a line through its points.</summary>
	public class LineSeriesView : SeriesViewBase
	{
		/// <summary>Point markers.</summary>
		public Marker LineMarkerOptions { get; } = new Marker();
	}

	/// <summary>A series drawn as a filled area down to zero.</summary>
	public class AreaSeriesView : SeriesViewBase
	{
		/// <summary>Point markers.</summary>
		public SimpleMarker MarkerOptions { get; } = new SimpleMarker();
		/// <summary>Transparency of the fill (0 opaque to 255 clear).</summary>
		public byte Transparency { get; set; } = 135;
	}

	/// <summary>A series drawn as bars stacked on the other stacked series' bars.</summary>
	public class StackedBarSeriesView : SeriesViewBase
	{
		/// <summary>Width of a bar as a share of the distance between arguments.</summary>
		public double BarWidth { get; set; } = 0.6;
	}

	/// <summary>Base of the point labels.</summary>
	public class SeriesLabelBase : ISupportInitialize
	{
		/// <summary>Whether labels show.</summary>
		public bool Visible { get; set; } = true;
		/// <summary>Kept for the designer.</summary>
		public string HiddenSerializableString { get; set; }
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>Labels of point series.</summary>
	public class PointSeriesLabel : SeriesLabelBase { }

	/// <summary>Labels of stacked bar series.</summary>
	public class StackedBarSeriesLabel : SeriesLabelBase { }

	/// <summary>A point: an argument date and its values.</summary>
	public class SeriesPoint
	{
		/// <summary>Creates a point.</summary>
		public SeriesPoint(DateTime aArgument, double[] aValues) { Argument = aArgument; Values = aValues; }
		/// <summary>Creates a point from designer values.</summary>
		public SeriesPoint(DateTime aArgument, object[] aValues) : this(aArgument, Array.ConvertAll(aValues, v => Convert.ToDouble(v))) { }
		/// <summary>The argument.</summary>
		internal DateTime Argument { get; private set; }
		/// <summary>The values (the first one is drawn).</summary>
		internal double[] Values { get; private set; }
	}

	/// <summary>The points of a series; repaints its chart when they change.</summary>
	public class SeriesPointCollection : Collection<SeriesPoint>
	{
		private int _updateCount;
		internal Action Changed;

		/// <summary>Adds the points.</summary>
		public void AddRange(SeriesPoint[] aPoints) { BeginUpdate(); foreach (SeriesPoint point in aPoints) Add(point); EndUpdate(); }
		/// <summary>Stops repainting until <see cref="EndUpdate"/>.</summary>
		public void BeginUpdate() { _updateCount++; }
		/// <summary>Repaints after <see cref="BeginUpdate"/>.</summary>
		public void EndUpdate() { if (_updateCount > 0) _updateCount--; OnChanged(); }

		/// <summary>Adds a point.</summary>
		protected override void InsertItem(int aIndex, SeriesPoint aItem) { base.InsertItem(aIndex, aItem); OnChanged(); }
		/// <summary>Removes a point.</summary>
		protected override void RemoveItem(int aIndex) { base.RemoveItem(aIndex); OnChanged(); }
		/// <summary>Removes every point.</summary>
		protected override void ClearItems() { base.ClearItems(); OnChanged(); }

		private void OnChanged() { if (_updateCount == 0 && Changed != null) Changed(); }
	}

	/// <summary>Base of the series: its view.</summary>
	public class SeriesBase
	{
		/// <summary>How the series is drawn.</summary>
		public SeriesViewBase View { get; set; }
		/// <summary>Kept for the designer.</summary>
		public string PointOptionsTypeName { get; set; }
	}

	/// <summary>A named series of points.</summary>
	public class Series : SeriesBase, ISupportInitialize
	{
		/// <summary>Creates the series.</summary>
		public Series() { Visible = true; }
		/// <summary>Name (shown in the legend).</summary>
		public string Name { get; set; }
		/// <summary>How arguments are scaled.</summary>
		public ScaleType ArgumentScaleType { get; set; }
		/// <summary>Point labels.</summary>
		public SeriesLabelBase Label { get; set; }
		/// <summary>Whether the series shows.</summary>
		public bool Visible { get; set; }
		/// <summary>The points.</summary>
		public SeriesPointCollection Points { get; } = new SeriesPointCollection();
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>The series of a chart.</summary>
	public class SeriesCollection : Collection<Series>
	{
		internal Action Changed;

		/// <summary>Adds the series.</summary>
		public void AddRange(Series[] aSeries) { foreach (Series series in aSeries) Add(series); }

		/// <summary>Adds a series.</summary>
		protected override void InsertItem(int aIndex, Series aItem)
		{
			base.InsertItem(aIndex, aItem);
			aItem.Points.Changed = delegate { if (Changed != null) Changed(); };
			if (Changed != null) Changed();
		}
	}
}
