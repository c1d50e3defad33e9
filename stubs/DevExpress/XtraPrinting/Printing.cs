// Stand-in for the DevExpress WinForms suite (DevExpress.XtraPrinting), written from the project's callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraExport;

namespace DevExpress.XtraPrinting
{
	/// <summary>Alignment of header and footer texts.</summary>
	public enum BrickAlignment { None, Near, Center, Far }

	/// <summary>A component that can be printed and exported through a <see cref="PrintableComponentLink"/>.</summary>
	public interface IPrintable
	{
		/// <summary>Keeps the print settings edited in <see cref="PropertyEditorControl"/>.</summary>
		void AcceptChanges();
		/// <summary>Whether print settings can be edited.</summary>
		bool HasPropertyEditor();
		/// <summary>An editor of the print settings.</summary>
		UserControl PropertyEditorControl { get; }
	}

	/// <summary>What a printable component prints: its column headers and the texts of its rows.</summary>
	internal interface IPrintContent
	{
		void GetTable(out string[] aHeaders, out List<string[]> aRows);
	}

	/// <summary>Texts printed at the top or bottom of each page: left, centre and right.</summary>
	public class PageArea
	{
		/// <summary>Creates the area.</summary>
		protected PageArea(string[] aContent, Font aFont, BrickAlignment aLineAlignment) { Content = aContent; Font = aFont; LineAlignment = aLineAlignment; }
		/// <summary>Left, centre and right texts; [Page #], [Pages #], [Date Printed] and [Time Printed] are filled in.</summary>
		internal string[] Content { get; private set; }
		/// <summary>Font of the texts.</summary>
		internal Font Font { get; private set; }
		/// <summary>Vertical alignment of the texts.</summary>
		internal BrickAlignment LineAlignment { get; private set; }
	}

	/// <summary>Texts at the top of each page.</summary>
	public class PageHeaderArea : PageArea
	{
		/// <summary>Creates the area.</summary>
		public PageHeaderArea(string[] aContent, Font aFont, BrickAlignment aLineAlignment) : base(aContent, aFont, aLineAlignment) { }
	}

	/// <summary>Texts at the bottom of each page.</summary>
	public class PageFooterArea : PageArea
	{
		/// <summary>Creates the area.</summary>
		public PageFooterArea(string[] aContent, Font aFont, BrickAlignment aLineAlignment) : base(aContent, aFont, aLineAlignment) { }
	}

	/// <summary>Page header and footer.</summary>
	public class PageHeaderFooter
	{
		/// <summary>Creates the pair.</summary>
		public PageHeaderFooter(PageHeaderArea aHeader, PageFooterArea aFooter) { Header = aHeader; Footer = aFooter; }
		/// <summary>The header.</summary>
		internal PageHeaderArea Header { get; private set; }
		/// <summary>The footer.</summary>
		internal PageFooterArea Footer { get; private set; }
	}

	/// <summary>Data of page events.</summary>
	public class PageEventArgs : EventArgs
	{
	}

	/// <summary>Handler of page events.</summary>
	public delegate void PageEventHandler(object sender, PageEventArgs e);

	/// <summary>A created document: a table of texts split into pages, with page header and footer.</summary>
	public class Document
	{
		private const int LINE_HEIGHT = 14, LINES_OF_HEADER_AND_FOOTER = 8;
		private static readonly Font _font = new Font("Tahoma", 7.5f);

		internal Document(string[] aHeaders, List<string[]> aRows, PageHeaderFooter aHeaderFooter, bool aLandscape, Margins aMargins)
		{
			Headers = aHeaders; HeaderFooter = aHeaderFooter; Landscape = aLandscape; Margins = aMargins ?? new Margins(100, 100, 100, 100);
			Rows = aRows;
			int rowsPerPage = Math.Max(1, (PageSize.Height - Margins.Top - Margins.Bottom) / LINE_HEIGHT - LINES_OF_HEADER_AND_FOOTER);
			Pages = new List<List<string[]>>();
			for (int first = 0; first < aRows.Count || Pages.Count == 0; first += rowsPerPage)
				Pages.Add(aRows.GetRange(first, Math.Min(rowsPerPage, aRows.Count - first)));
			Printed = DateTime.Now;
		}

		/// <summary>Number of pages.</summary>
		public int PageCount { get { return Pages.Count; } }

		internal string[] Headers { get; private set; }
		internal List<string[]> Rows { get; private set; }
		internal List<List<string[]>> Pages { get; private set; }
		internal PageHeaderFooter HeaderFooter { get; private set; }
		internal bool Landscape { get; private set; }
		internal Margins Margins { get; private set; }
		internal DateTime Printed { get; private set; }

		/// <summary>Size of a page in hundredths of an inch (letter).</summary>
		internal Size PageSize { get { return Landscape ? new Size(1100, 850) : new Size(850, 1100); } }

		/// <summary>The texts of the header or footer of page <paramref name="aPageIndex"/>, placeholders filled in.</summary>
		internal string[] AreaTexts(PageArea aArea, int aPageIndex)
		{
			if (aArea == null || aArea.Content == null) return new string[0];
			string[] texts = new string[aArea.Content.Length];
			for (int i = 0; i < texts.Length; i++)
				texts[i] = (aArea.Content[i] ?? string.Empty).Replace("[Page # of Pages #]", string.Format("{0} of {1}", aPageIndex + 1, PageCount))
					.Replace("[Page #]", (aPageIndex + 1).ToString()).Replace("[Pages #]", PageCount.ToString())
					.Replace("[Date Printed]", Printed.ToShortDateString() + " ").Replace("[Time Printed]", Printed.ToShortTimeString());
			return texts;
		}

		/// <summary>Draws page <paramref name="aPageIndex"/> into <paramref name="aBounds"/> (a page at 100 units per inch, scaled).</summary>
		internal void DrawPage(Graphics aGraphics, RectangleF aBounds, int aPageIndex)
		{
			float scale = aBounds.Width / PageSize.Width;
			System.Drawing.Drawing2D.GraphicsState state = aGraphics.Save();
			aGraphics.TranslateTransform(aBounds.X, aBounds.Y);
			aGraphics.ScaleTransform(scale, scale);
			aGraphics.FillRectangle(Brushes.White, 0, 0, PageSize.Width, PageSize.Height);
			RectangleF content = new RectangleF(Margins.Left, Margins.Top, PageSize.Width - Margins.Left - Margins.Right, PageSize.Height - Margins.Top - Margins.Bottom);
			DrawArea(aGraphics, HeaderFooter == null ? null : HeaderFooter.Header, aPageIndex, new RectangleF(content.X, content.Y, content.Width, LINE_HEIGHT * 3));
			DrawArea(aGraphics, HeaderFooter == null ? null : HeaderFooter.Footer, aPageIndex, new RectangleF(content.X, content.Bottom - LINE_HEIGHT * 3, content.Width, LINE_HEIGHT * 3));
			float y = content.Y + LINE_HEIGHT * 4;
			float cellWidth = Headers.Length == 0 ? content.Width : content.Width / Headers.Length;
			using (Font bold = new Font(_font, FontStyle.Bold))
			using (StringFormat format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
			{
				for (int column = 0; column < Headers.Length; column++)
					aGraphics.DrawString(Headers[column], bold, Brushes.Black, new RectangleF(content.X + column * cellWidth, y, cellWidth, LINE_HEIGHT), format);
				aGraphics.DrawLine(Pens.Gray, content.X, y + LINE_HEIGHT, content.Right, y + LINE_HEIGHT);
				foreach (string[] row in Pages[aPageIndex])
				{
					y += LINE_HEIGHT;
					for (int column = 0; column < row.Length && column < Headers.Length; column++)
						aGraphics.DrawString(row[column], _font, Brushes.Black, new RectangleF(content.X + column * cellWidth, y + 1, cellWidth, LINE_HEIGHT), format);
				}
			}
			aGraphics.Restore(state);
		}

		private void DrawArea(Graphics aGraphics, PageArea aArea, int aPageIndex, RectangleF aBounds)
		{
			string[] texts = AreaTexts(aArea, aPageIndex);
			StringAlignment[] alignments = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
			for (int i = 0; i < texts.Length && i < alignments.Length; i++)
				using (StringFormat format = new StringFormat { Alignment = alignments[i] })
					aGraphics.DrawString(texts[i], aArea.Font ?? _font, Brushes.Black, aBounds, format);
		}

		/// <summary>Prints every page on the default or given printer.</summary>
		internal void Print(PrinterSettings aPrinterSettings)
		{
			using (PrintDocument printDocument = new PrintDocument())
			{
				if (aPrinterSettings != null) printDocument.PrinterSettings = aPrinterSettings;
				printDocument.DefaultPageSettings.Landscape = Landscape;
				int page = 0;
				printDocument.PrintPage += delegate(object aSender, PrintPageEventArgs aEventArgs)
				{
					DrawPage(aEventArgs.Graphics, new RectangleF(0, 0, aEventArgs.PageBounds.Width, aEventArgs.PageBounds.Width * PageSize.Height / (float)PageSize.Width), page);
					aEventArgs.HasMorePages = ++page < PageCount;
				};
				printDocument.Print();
			}
		}
	}

	/// <summary>Creates documents of printable components and prints and exports them.</summary>
	[ToolboxItem(false)]
	public class PrintingSystem : Component
	{
		/// <summary>The links (components) of the system.</summary>
		public LinkCollection Links { get; } = new LinkCollection();

		/// <summary>The created document (an empty one before any is created).</summary>
		public Document Document { get; internal set; } = new Document(new string[0], new List<string[]>(), null, false, null);

		/// <summary>Drops the created document.</summary>
		public void ClearContent() { Document = new Document(new string[0], new List<string[]>(), null, false, null); }

		/// <summary>Prints the document on the default printer.</summary>
		public void Print() { Document.Print(null); }

		/// <summary>Asks for a printer and prints the document.</summary>
		public void PrintDlg()
		{
			using (PrintDialog dialog = new PrintDialog { UseEXDialog = true })
				if (dialog.ShowDialog() == DialogResult.OK) Document.Print(dialog.PrinterSettings);
		}

		/// <summary>Writes the document as an HTML table.</summary>
		public void ExportToHtml(string aFileName) { TableFile.WriteHtml(aFileName, Document.Headers, Document.Rows); }
		/// <summary>Writes the document as PDF pages.</summary>
		public void ExportToPdf(string aFileName) { TableFile.WritePdf(aFileName, Document); }
		/// <summary>Writes the document as an RTF table.</summary>
		public void ExportToRtf(string aFileName) { TableFile.WriteRtf(aFileName, Document.Headers, Document.Rows); }
		/// <summary>Writes the document as tab-separated text.</summary>
		public void ExportToText(string aFileName) { TableFile.WriteText(aFileName, Document.Headers, Document.Rows); }
		/// <summary>Writes the document as an Excel worksheet.</summary>
		public void ExportToXls(string aFileName, bool aUseNativeFormat) { TableFile.WriteXls(aFileName, Document.Headers, Document.Rows); }
	}

	/// <summary>The links of a printing system.</summary>
	public class LinkCollection : Collection<PrintableComponentLink>
	{
	}

	/// <summary>Creates the document of one printable component in a printing system.</summary>
	[ToolboxItem(false)]
	public class PrintableComponentLink : Component
	{
		/// <summary>Creates the link in <paramref name="aPrintingSystem"/>.</summary>
		public PrintableComponentLink(PrintingSystem aPrintingSystem) { PrintingSystem = aPrintingSystem; }

		/// <summary>The printing system.</summary>
		public PrintingSystem PrintingSystem { get; private set; }
		/// <summary>The component printed.</summary>
		public IPrintable Component { get; set; }
		/// <summary>Whether pages are landscape.</summary>
		public bool Landscape { get; set; }
		/// <summary>Page margins (hundredths of an inch).</summary>
		public Margins Margins { get; set; }
		/// <summary>Page header and footer.</summary>
		public PageHeaderFooter PageHeaderFooter { get; set; }

		/// <summary>Creates the document of the component in the printing system.</summary>
		public void CreateDocument()
		{
			string[] headers = new string[0];
			List<string[]> rows = new List<string[]>();
			IPrintContent content = Component as IPrintContent;
			if (content != null) content.GetTable(out headers, out rows);
			PrintingSystem.Document = new Document(headers, rows, PageHeaderFooter, Landscape, Margins);
		}
	}
}

namespace DevExpress.XtraPrinting.Control
{
	using DevExpress.LookAndFeel;

	/// <summary>Shows the pages of a printing system's document, one at a time, zoomed.</summary>
	public class PrintControl : ScrollableControl
	{
		private readonly UserLookAndFeel _lookAndFeel;
		private PrintingSystem _printingSystem;
		private int _selectedPageIndex;
		private float _zoom = 1f;
		private bool _fitPage = true;

		/// <summary>Raised when another page is shown.</summary>
		public event PageEventHandler SelectedPageChanged;
		/// <summary>Raised when the zoom changed.</summary>
		public event EventHandler ZoomChanged;

		/// <summary>Creates the control.</summary>
		public PrintControl()
		{
			_lookAndFeel = new UserLookAndFeel(this);
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			AutoScroll = true;
			BackColor = SystemColors.AppWorkspace;
		}

		/// <summary>Paint style settings.</summary>
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		/// <summary>Whether metric units are shown.</summary>
		public bool IsMetric { get; set; }
		/// <summary>Whether page margins are marked.</summary>
		public bool ShowPageMargins { get; set; }
		/// <summary>Colour of tool tips.</summary>
		public Color TooltipForeColor { get; set; }
		/// <summary>Smallest zoom.</summary>
		public float MinZoom { get { return 0.1f; } }
		/// <summary>Largest zoom.</summary>
		public float MaxZoom { get { return 5f; } }

		/// <summary>The printing system whose document is shown.</summary>
		public PrintingSystem PrintingSystem
		{
			get { return _printingSystem; }
			set { _printingSystem = value; _selectedPageIndex = -1; Invalidate(); }
		}

		/// <summary>Position of the page shown (-1 until a page of the printing system's document is selected).</summary>
		public int SelectedPageIndex
		{
			get { return _selectedPageIndex; }
			set
			{
				int pageCount = _printingSystem == null ? 0 : _printingSystem.Document.PageCount;
				int index = Math.Max(0, Math.Min(value, pageCount - 1));
				if (index == _selectedPageIndex) { Invalidate(); return; }
				_selectedPageIndex = index;
				Invalidate();
				if (SelectedPageChanged != null) SelectedPageChanged(this, new PageEventArgs());
			}
		}

		/// <summary>Zoom factor (1 = 100 %).</summary>
		public float Zoom
		{
			get { return _fitPage ? FitZoom : _zoom; }
			set
			{
				_fitPage = false;
				_zoom = Math.Max(MinZoom, Math.Min(MaxZoom, value));
				UpdateScrollSize();
				if (ZoomChanged != null) ZoomChanged(this, EventArgs.Empty);
			}
		}

		private Size PageSize { get { return _printingSystem == null ? new Size(850, 1100) : _printingSystem.Document.PageSize; } }

		private float FitZoom
		{
			get { return Math.Max(MinZoom, Math.Min((ClientSize.Width - 20) / (float)PageSize.Width, (ClientSize.Height - 20) / (float)PageSize.Height)); }
		}

		/// <summary>Shows the first page.</summary>
		public void SelectFirstPage() { SelectedPageIndex = 0; }
		/// <summary>Shows the last page.</summary>
		public void SelectLastPage() { SelectedPageIndex = int.MaxValue; }
		/// <summary>Shows the next page.</summary>
		public void SelectNextPage() { SelectedPageIndex = _selectedPageIndex + 1; }
		/// <summary>Shows the previous page.</summary>
		public void SelectPrevPage() { SelectedPageIndex = _selectedPageIndex - 1; }
		/// <summary>Focuses the control.</summary>
		public void SetFocus() { Focus(); }

		/// <summary>Zooms so that <paramref name="aColumns"/> x <paramref name="aRows"/> pages fit (one page is shown at a time).</summary>
		public void SetPageView(int aColumns, int aRows)
		{
			_fitPage = true;
			UpdateScrollSize();
			if (ZoomChanged != null) ZoomChanged(this, EventArgs.Empty);
		}

		private void UpdateScrollSize()
		{
			AutoScrollMinSize = _fitPage ? Size.Empty : new Size((int)(PageSize.Width * _zoom) + 20, (int)(PageSize.Height * _zoom) + 20);
			Invalidate();
		}

		/// <summary>Draws the page shown.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_printingSystem == null || _printingSystem.Document.PageCount == 0) return;
			float zoom = Zoom;
			SizeF size = new SizeF(PageSize.Width * zoom, PageSize.Height * zoom);
			float x = Math.Max(10, (ClientSize.Width - size.Width) / 2) + AutoScrollPosition.X;
			float y = 10 + AutoScrollPosition.Y;
			_printingSystem.Document.DrawPage(e.Graphics, new RectangleF(x, y, size.Width, size.Height), Math.Max(0, Math.Min(_selectedPageIndex, _printingSystem.Document.PageCount - 1)));
			e.Graphics.DrawRectangle(Pens.Black, x, y, size.Width, size.Height);
		}
	}
}
