using System;
using System.ComponentModel;

using DevExpress.XtraBars;
using DevExpress.XtraPrinting;

using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Used by ReportViewer in the QualaLin Print Preview PUC.
	/// </summary>
	public class BarItemAdapter
	{
		private BarItem _barItem;
		private bool _isStartNewGroup;
		private int _index;
		private object _parameters;
		private object _tag;

		/// <summary>
		/// Initializes a new BarItemAdapter for a BarItem to figure plug-in components.
		/// </summary>
		/// <param name="aBarItem">The reference to the wrapped BarItem.</param>
		/// <param name="aIsStartNewGroup">Value indicating whether the BarItem shall start on a new group in the menu.</param>
		/// <param name="aIndex">The zero-based index of the BarItem in the menu.</param>
		public BarItemAdapter(BarItem aBarItem, bool aIsStartNewGroup, int aIndex)
		{
			_barItem = aBarItem;
			_isStartNewGroup = aIsStartNewGroup;
			_index = aIndex;
			// The item's Tag is overwritten with this adapter so that a click handler can get back
			// from the sender to its adapter; any Tag set on the BarItem earlier is lost.
			_barItem.Tag = this;	// for check of sender in the private event handler ExtendedControlClick(object sender, EventArgs e)
		}

		public BarItem BarItem
		{
			get {return _barItem;}
		}

		public bool IsStartNewGroup
		{
			get {return _isStartNewGroup;}
		}

		public int Index
		{
			get {return _index;}
		}

		public object Parameters
		{
			get {return _parameters;}
			set {_parameters = value;}
		}

		public object Tag
		{
			get {return _tag;}
			set {_tag = value;}
		}
	}

	/// <summary>
	/// Implements the zoom settings for a page in the QualaLin Print Preview PUC.
	/// Use the static PageZoom creation methods for different zoom modes.
	/// </summary>
	public sealed class PageZoom
	{
		public const string CAPTION_ZOOM_WHOLE_PAGE = "Whole Page";
		public const string CAPTION_ZOOM_PAGE_WIDTH = "Page Width";

		public ZoomMode Mode;
		public double Factor;

		/// <summary>
		/// Assigns the property values from an existing PageZoom.
		/// </summary>
		/// <param name="aPageZoom"></param>
		public void Assign(PageZoom aPageZoom)
		{
			this.Mode = aPageZoom.Mode;
			this.Factor = aPageZoom.Factor;
		}

		/// <summary>
		/// Checks a PageZoom object for equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || !(obj is PageZoom))
				return false;
			else
			{
				PageZoom pz = (PageZoom)obj;
				// Factor is compared exactly as a double, so a factor reached by repeated ZoomIn
				// and ZoomOut can differ from one parsed from text.
				return (this.Mode == pz.Mode) && (this.Factor == pz.Factor);
			}
		}

		/// <summary>
		/// Generates a hash value for a PageZoom object.
		/// </summary>
		public override int GetHashCode()
		{
			// The hash comes from the object's identity, while Equals compares Mode and Factor, so
			// two equal instances can end up in different hash buckets.
			return base.GetHashCode();
		}

		/// <summary>
		/// Creates a new PageZoom to reflect the whole page,
		/// so that all the page is reflected inside the viewer.
		/// </summary>
		/// <returns></returns>
		public static PageZoom WholePageZoom()
		{
			// Factor keeps its default of 0 for the WholePage and PageWidth modes.
			return new PageZoom() { Mode = ZoomMode.WholePage };
		}

		/// <summary>
		/// Creates a new PageZoom to reflect the full page's width,
		/// so that the page's whole width is reflected inside the viewer.
		/// </summary>
		/// <returns></returns>
		public static PageZoom PageWidthZoom()
		{
			return new PageZoom() { Mode = ZoomMode.PageWidth };
		}

		/// <summary>
		/// Creates a new PageZoom to reflect a custom Zoom level,
		/// so that the report page is scaled by a factor.
		/// </summary>
		/// <param name="aPageZoomFactor"></param>
		/// <returns></returns>
		public static PageZoom PageZoomFactor(double aPageZoomFactor)
		{
			return new PageZoom() {Mode = ZoomMode.Factor, Factor = aPageZoomFactor};
		}

		/// <summary>
		/// Parses a Zoom descriptor to a PageZoom. Removes '%' and transforms from percent.
		/// <code>
		///	PageZoom pz = PageZoom.Parse("Whole Page");
		///	PageZoom pz = PageZoom.Parse("Page Width");
		///	PageZoom pz = PageZoom.Parse("80");	//or "80%"
		/// </code>
		/// </summary>
		/// <param name="aPageZoom">The Zoom descriptor to use for the PageZoom.</param>
		/// <returns></returns>
		public static PageZoom Parse(string aPageZoom)
		{
			// Both captions are matched without regard to case, so "whole page" parses to
			// WholePage.
			if (string.Compare(aPageZoom, CAPTION_ZOOM_WHOLE_PAGE, true) == 0)
				return PageZoom.WholePageZoom();
			else if (string.Compare(aPageZoom, CAPTION_ZOOM_PAGE_WIDTH, true) == 0)
				return PageZoom.PageWidthZoom();
			else
			{
				double zoomValue;
				// "%" is removed anywhere in the text and the number is read with the current
				// culture, so "80,5" is accepted only where a comma is the decimal separator. A
				// null argument throws here. Text that is neither a caption nor a number returns
				// null.
				if (double.TryParse(aPageZoom.Trim().Replace("%", ""), System.Globalization.NumberStyles.Number, System.Globalization.NumberFormatInfo.CurrentInfo, out zoomValue))
				{	// % to percent
					// Percent becomes a factor: "80%" gives 0.8.
					return new PageZoom() { Mode = ZoomMode.Factor, Factor = zoomValue / 100 };
				}
				else
					return null;
			}
		}

		/// <summary>
		/// Enlarges a PageZoom.Factor by default factor 1.1.
		/// </summary>
		/// <returns></returns>
		public PageZoom ZoomIn()
		{
			// ZoomIn and ZoomOut change this instance and return it, so every reference to this
			// PageZoom sees the new factor.
			if (this.Mode != ZoomMode.Factor)
				throw new Exception("ZoomOut is valid only when Mode == ZoomMode.Factor.");
			else
			{
				// Each step multiplies by 1.1, so 1.0 becomes 1.1 and then 1.21. ZoomOut divides
				// by the same amount, giving back about the value before the step, with small
				// floating-point error.
				this.Factor *= 1.1;
				return this;
			}
		}

		/// <summary>
		/// Reduces a PageZoom by default factor 1.1.
		/// </summary>
		/// <returns></returns>
		/// <exception cref="Exception">Raised if PageZoom.Mode != ZoomMode.Factor.</exception>
		public PageZoom ZoomOut()
		{
			if (this.Mode != ZoomMode.Factor)
				throw new Exception("ZoomOut is valid only when Mode == ZoomMode.Factor.");
			else
			{
				this.Factor /= 1.1;
				return this;
			}
		}
	}

	/// <summary>
	/// Represents the supported print preview options by the reporting PUC.
	/// </summary>
	/// <remarks>
	/// 	<para>Place this within your PUC and supply the settings on OnInitialized, e.g.</para>
	///	<para>PrintPreviewOptionsSupported = new PrintPreviewOptionsSupported() { ZoomToPageWidth = true, ZoomToWholePage = true };
	/// 	</para>
	/// </remarks>
	public sealed class PrintPreviewOptionsSupported
	{
		/// <summary>
		/// Only the two zoom options are on by default; every export and the other options have to
		/// be turned on explicitly.
		/// </summary>
		private bool _zoomToPageWidth = true;
		private bool _zoomToWholePage = true;

		private bool _pageOrientationChange = false;
		private bool _customization = false;
		private bool _reportGenerationCancel = false;

		private bool _exportToExcel = false;
		private bool _exportToPdf = false;
		private bool _exportToRtf = false;
		private bool _exportToText = false;
		private bool _exportToHtml = false;

		/// <summary>
		///	Specifies whether view zooming to the full page width is supported.
		/// </summary>
		[DefaultValue(true)]
		public bool ZoomToPageWidth
		{
			get { return _zoomToPageWidth; }
			set { _zoomToPageWidth = value; }
		}

		/// <summary>
		///	Specifies whether view zooming to the whole page is supported.
		/// </summary>
		[DefaultValue(true)]
		public bool ZoomToWholePage
		{
			get { return _zoomToWholePage; }
			set { _zoomToWholePage = value; }
		}

		/// <summary>
		///	Specifies whether switching between shorter and longer view of single report page is supported.
		/// </summary>
		[DefaultValue(false)]
		public bool PageOrientationChange
		{
			get { return _pageOrientationChange; }
			set { _pageOrientationChange = value; }
		}

		/// <summary>
		///	Specifies whether the customization interface is supported.
		/// </summary>
		[DefaultValue(false)]
		public bool Customization
		{
			get { return _customization; }
			set { _customization = value; }
		}

		/// <summary>
		///	Specifies whether report generation cancel is supported.
		/// </summary>
		[DefaultValue(false)]
		public bool ReportGenerationCancel
		{
			get { return _reportGenerationCancel; }
			set { _reportGenerationCancel = value; }
		}

		/// <summary>
		///	Specifies whether exporting to Excel is supported.
		/// </summary>
		[DefaultValue(false)]
		public bool ExportToExcel
		{
			get { return _exportToExcel; }
			set { _exportToExcel = value; }
		}

		/// <summary>
		///	Specifies whether exporting to PDF is supported.
		/// </summary>
		[DefaultValue(false)]
		public bool ExportToPdf
		{
			get { return _exportToPdf; }
			set { _exportToPdf = value; }
		}

		/// <summary>
		///	Specifies whether exporting to Rtf is supported.
		/// </summary>
		[DefaultValue(false)]
		public bool ExportToRtf
		{
			get { return _exportToRtf; }
			set { _exportToRtf = value; }
		}

		/// <summary>
		///	Specifies whether exporting to Text is supported.
		/// </summary>
		[DefaultValue(false)]
		public bool ExportToText
		{
			get { return _exportToText; }
			set { _exportToText = value; }
		}

		/// <summary>
		///	Specifies whether exporting to Html is supported.
		/// </summary>
		[DefaultValue(false)]
		public bool ExportToHtml
		{
			get { return _exportToHtml; }
			set { _exportToHtml = value; }
		}
	}
}
