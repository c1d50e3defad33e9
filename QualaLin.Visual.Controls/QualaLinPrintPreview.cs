/*
 * Wraps a viewer control supplied by the consumer in a DevExpress XtraBars toolbar, File menu and
 * three-part status bar. Toolbar clicks and in-bar editor edits become Perform* events for the
 * consumer to carry out, and the current state is read back through Query* events. The Query*
 * handlers are required wherever that state is read, because a missing one throws
 * ApplicationException. The expected order is: OptionsSupported is set, then EndInit shows or
 * hides items to match it, then Initialize adds extra menu items and creates the viewer, which
 * locks OptionsSupported. After that the consumer calls the Update* methods and toggles
 * IPrintPreview.Enabled to keep the bars in step with the viewer.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;

using QualaLin.Visual.Controls;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// This is the actual print preview window that hosts a viewer component.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(QualaLinPrintPreview), "PrintPreview.QualaLinPrintPreview.bmp")]
	public class QualaLinPrintPreview : QualaLinUserControl, System.ComponentModel.ISupportInitialize, IPrintPreview
	{
		#region Event Handler Declaration

		/// <summary>
		/// Fires when the Close button is pressed.
		/// </summary>
		[Category("QualaLin"), Description("Fires when the Close button is pressed.")]
		public event MethodInvoker CloseQuery;

		/// <summary>
		/// This is a call back to the user of this control to create an instance of the print preview viewer.
		/// </summary>
		[Category("QualaLin"), Description("A callback to the consumer of this control to request an instance of the print preview viewer component.")]
		public event CreateViewerEventHandler CreateViewer;

		/// <summary>
		/// Notifies the viewer component that the user is navigating to another page.
		/// </summary>
		[Category("QualaLin"), Description("Notifies the viewer component that the user is navigating to another page.")]
		public event PerformPageNavigationEventHandler PerformPageNavigation;

		/// <summary>
		/// Notifies the viewer component that the user is changing page orientation (if supported).
		/// </summary>
		[Category("QualaLin"), Description("Notifies the viewer component that the user is changing page orientation (if supported).")]
		public event PerformPageOrientationChangeEventHandler PerformPageOrientationChange;

		/// <summary>
		/// Notifies the viewer component that the user is changing page zoom.
		/// </summary>
		[Category("QualaLin"), Description("Notifies the viewer component that the user is changing page zoom.")]
		public event PerformPageZoomChangeEventHandler PerformPageZoomChange;

		/// <summary>
		/// Notifies the viewer component that the user is exporting report to a file (if supported).
		/// </summary>
		[Category("QualaLin"), Description("Notifies the viewer component that the user is exporting report to a file (if supported).")]
		public event PerformExportToFileEventHandler PerformExportToFile;

		/// <summary>
		/// Notifies the viewer component that the user is invoking the viewer customization feature (if supported).
		/// </summary>
		[Category("QualaLin"), Description("Notifies the viewer component that the user is invoking the viewer customization feature (if supported).")]
		public event MethodInvoker PerformCustomization;

		/// <summary>
		/// Notifies the viewer component that the user is requesting to print the current document.
		/// </summary>
		[Category("QualaLin"), Description("Notifies the viewer component that the user is requesting to print the current document.")]
		public event MethodInvoker PerformPrint;

		/// <summary>
		/// Notifies the viewer component that the user is requesting to cancel report generation (if supported).
		/// </summary>
		[Category("QualaLin"), Description("Notifies the viewer component that the user is requesting to cancel report generation (if supported).")]
		public event MethodInvoker PerformCancelReportGeneration;

		/// <summary>
		/// Queries the viewer for its current page zoom setting.
		/// </summary>
		[Category("QualaLin"), Description("Queries the viewer for its current page zoom setting.")]
		public event QueryPageZoomEventHandler QueryPageZoom;

		/// <summary>
		/// Queries the viewer for its current page orientation.
		/// </summary>
		[Category("QualaLin"), Description("Queries the viewer for its current page orientation.")]
		public event QueryPageOrientationEventHandler QueryPageOrientation;

		/// <summary>
		/// Queries the viewer for its current page number.
		/// </summary>
		[Category("QualaLin"), Description("Queries the viewer for its current page number.")]
		public event QueryPageNumberEventHandler QueryPageNumber;

		/// <summary>
		/// Queries the viewer for its current page count.
		/// </summary>
		[Category("QualaLin"), Description("Queries the viewer for its current page count.")]
		public event QueryPageCountEventHandler QueryPageCount;

		/// <summary>
		/// Queries the viewer for its corresponding report component. This is optional and is used to hook with the BarItemAdapter.Tag property.
		/// </summary>
		[Category("QualaLin"), Description("Queries the viewer for its corresponding report component. This is optional and is used to hook with the BarItemAdapter.Tag property.")]
		public event QueryReportEventHandler QueryReport;

		/// <summary>
		/// Queries the viewer to find out if the underlying report generator component has completed generating the report.
		/// </summary>
		[Category("QualaLin"), Description("Queries the viewer to find out if the underlying report generator component has completed generating the report.")]
		public event QueryIsReportCompletedEventHandler QueryIsReportCompleted;
		#endregion
		#region Private Member Variable Declaration
		/// <summary>
		/// Read only by InitializeControls (during EndInit) and by SwitchEnabledState, so changing
		/// it after EndInit does not change which items are visible or which combo entries exist.
		/// </summary>
		private PrintPreviewOptionsSupported _optionsSupported = new PrintPreviewOptionsSupported();
		/// <summary>
		/// Set only at the end of Initialize, so it stays false if AddBarItems or
		/// EnsureViewerIsCreated throws; once true, the OptionsSupported setter rejects new values.
		/// </summary>
		bool _isInitialized = false;
		private DevExpress.XtraBars.BarEditItem barItemOrientation;
		private DevExpress.XtraBars.BarButtonItem barItemCustomize;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraEditors.Repository.PersistentRepository barManagerPersistentRepository;
		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraBars.BarDockControl barDockControl2;
		private DevExpress.XtraBars.BarDockControl barDockControl3;
		private DevExpress.XtraBars.BarDockControl barDockControl4;
		private DevExpress.XtraBars.Bar barMain;
		private DevExpress.XtraBars.Bar barStatus;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarSubItem barItemFileMenu;
		private DevExpress.XtraBars.BarButtonItem barItemPrint;
		private DevExpress.XtraBars.BarEditItem barItemPageNumber;
		private DevExpress.XtraBars.BarButtonItem barItemFirstPage;
		private DevExpress.XtraBars.BarButtonItem barItemPreviousPage;
		private DevExpress.XtraBars.BarButtonItem barItemLastPage;
		private DevExpress.XtraBars.BarButtonItem barItemNextPage;
		private DevExpress.XtraBars.BarEditItem barItemZoomPercentage;
		private DevExpress.XtraBars.BarButtonItem barItemZoomWholePage;
		private DevExpress.XtraBars.BarButtonItem barItemZoomPageWidth;
		private DevExpress.XtraBars.BarButtonItem barItemZoomIn;
		private DevExpress.XtraBars.BarButtonItem barItemZoomOut;
		private DevExpress.XtraBars.BarStaticItem barItemStatusBarLeft;
		private DevExpress.XtraBars.BarStaticItem barItemStatusBarMiddle;
		private DevExpress.XtraBars.BarStaticItem barItemStatusBarRight;
		private DevExpress.XtraBars.BarButtonItem barItemExportToExcel;
		private DevExpress.XtraBars.BarButtonItem barItemExportToHtml;
		private DevExpress.XtraBars.BarButtonItem barItemExportToPdf;
		private DevExpress.XtraBars.BarButtonItem barItemExportToRtf;
		private DevExpress.XtraBars.BarButtonItem barItemExportToText;
		private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
		private System.Windows.Forms.ImageList imageList;
		private RepositoryItemQualaLinComboBoxEdit repositoryItemQualaLinComboBoxEdit1;
		private DevExpress.XtraBars.BarButtonItem barItemClose;
		private RepositoryItemQualaLinTextEdit txtPageNumber;
		private RepositoryItemQualaLinComboBoxEdit cbZoomFactor;
		private RepositoryItemQualaLinComboBoxEdit cbOrientation;
		private System.Windows.Forms.Panel panelFiller;
		private System.Windows.Forms.SaveFileDialog dlgSave;
		private DevExpress.XtraBars.BarButtonItem barItemStopReport;
		/// <summary>
		/// Cached internal status-bar control, looked up once by reflection in
		/// ForceUpdateStatusAndMenuBar and reused on every later call.
		/// </summary>
		private CustomBarControl _barControl = null;
		/// <summary>
		/// The consumer's viewer, set by EnsureViewerIsCreated; OnExportToFile changes its cursor,
		/// so export relies on Initialize having run.
		/// </summary>
		private Control _viewer = null;
		#endregion

		public QualaLinPrintPreview()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#region Overriden Methods
		/// <summary>
		/// The components container holds the bar manager, docking controller, repository and image
		/// list, so disposing it releases them along with the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Public Properties and Methods
		/// <summary>
		/// Specifies what options are supported by the underlying print preview component.
		/// </summary>
		[Category("QualaLin"), Description("Specifies what options are supported by the underlying print preview component.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(ExpandableObjectConverter))]
		public PrintPreviewOptionsSupported OptionsSupported
		{
			get
			{
				return _optionsSupported;
			}
			set
			{
				// Throws once Initialize has finished; before that, any new options object
				// replaces the current one wholesale.
				CheckIfInitialized();
				_optionsSupported = value;
			}
		}
		public void Initialize()
		{
			Initialize(null);
		}

		/// <summary>
		/// Order matters: extra items are placed into the File menu first, then the viewer is
		/// created, and the control is marked initialized only if both steps succeed. A null or
		/// empty adapter array just skips the first step.
		/// </summary>
		public void Initialize(BarItemAdapter[] aBarItemAdapters)
		{
			AddBarItems(aBarItemAdapters);
			EnsureViewerIsCreated();
			_isInitialized = true;
		}
		/// <summary>
		/// Runs from EndInit and fills the zoom combo with fixed percentages, then adds "Whole
		/// Page" and "Page Width" only when supported. It shows each optional item (Always) or
		/// hides it (Never) according to its flag in OptionsSupported. The orientation combo gets
		/// its two PageOrientation values only when orientation change is supported, so a hidden
		/// orientation item has an empty list.
		/// </summary>
		private void InitializeControls()
		{
			QualaLinSupport.ApplyAppearanceSettings(barAndDockingController);
			// Standard style lets the user type a zoom value rather than only pick from the list;
			// the typed text later goes to PageZoom.Parse.
			cbZoomFactor.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			cbZoomFactor.Items.AddRange(
				new object[] { "10%", "25%", "50%", "100%", "200%", "300%", "400%" });
			if (_optionsSupported.ZoomToWholePage)
				cbZoomFactor.Items.Add("Whole Page");
			if (_optionsSupported.ZoomToPageWidth)
				cbZoomFactor.Items.Add("Page Width");
			if (_optionsSupported.ReportGenerationCancel)
				barItemStopReport.Visibility = BarItemVisibility.Always;
			else
				barItemStopReport.Visibility = BarItemVisibility.Never;
			if (_optionsSupported.ZoomToPageWidth)
				barItemZoomPageWidth.Visibility = BarItemVisibility.Always;
			else
				barItemZoomPageWidth.Visibility = BarItemVisibility.Never;
			if (_optionsSupported.ZoomToWholePage)
				barItemZoomWholePage.Visibility = BarItemVisibility.Always;
			else
				barItemZoomWholePage.Visibility = BarItemVisibility.Never;
			if (_optionsSupported.PageOrientationChange)
				barItemOrientation.Visibility = BarItemVisibility.Always;
			else
				barItemOrientation.Visibility = BarItemVisibility.Never;
			if (_optionsSupported.Customization)
				barItemCustomize.Visibility = BarItemVisibility.Always;
			else
				barItemCustomize.Visibility = BarItemVisibility.Never;
			if (_optionsSupported.ExportToExcel)
				barItemExportToExcel.Visibility = BarItemVisibility.Always;
			else
				barItemExportToExcel.Visibility = BarItemVisibility.Never;
			if (_optionsSupported.ExportToPdf)
				barItemExportToPdf.Visibility = BarItemVisibility.Always;
			else
				barItemExportToPdf.Visibility = BarItemVisibility.Never;
			if (_optionsSupported.ExportToRtf)
				barItemExportToRtf.Visibility = BarItemVisibility.Always;
			else
				barItemExportToRtf.Visibility = BarItemVisibility.Never;
			if (_optionsSupported.ExportToText)
				barItemExportToText.Visibility = BarItemVisibility.Always;
			else
				barItemExportToText.Visibility = BarItemVisibility.Never;
			if (_optionsSupported.ExportToHtml)
				barItemExportToHtml.Visibility = BarItemVisibility.Always;
			else
				barItemExportToHtml.Visibility = BarItemVisibility.Never;
			if (_optionsSupported.PageOrientationChange)
				cbOrientation.Items.AddRange(new object[] { PageOrientation.Landscape, PageOrientation.Portrait });
		}
		public void BeginInit()
		{
			// There is not much in here to initialize
		}
		/// <summary>
		/// Item visibility has to be settled before ForceInitialize lays out the bars, so
		/// InitializeControls runs first.
		/// </summary>
		public void EndInit()
		{
			InitializeControls();
			barManager.ForceInitialize();
		}
		public void UpdatePageOrientation()
		{
			// Reads the orientation through QueryPageOrientation, so this throws if that event has
			// no handler.
			barItemOrientation.EditValue = PageOrientation;
		}

		public void UpdatePageZoom()

		{
			// The 0% custom format multiplies by 100 and rounds, so a Factor of 0.5 shows as "50%"
			// and 1.25 as "125%". The same text goes to the middle status pane.
			barItemZoomPercentage.EditValue = string.Format("{0:0%}", PageZoom.Factor);
			UpdateStatusBar(PrintPreviewStatusBar.Middle, string.Format("Zoom: {0:0%}", PageZoom.Factor));
		}
		public void UpdatePageNumber()
		{
			barItemPageNumber.EditValue = PageNumber.ToString();
			// Needs both QueryPageNumber and QueryPageCount; page 3 of 12 shows "Page 3/12" in the
			// left status pane and "3" in the page editor.
			UpdateStatusBar(PrintPreviewStatusBar.Left, string.Format("Page {0:d}/{1:d}", PageNumber, PageCount));
		}
		public void UpdateStatusBar(PrintPreviewStatusBar aPrintPreviewStatusBar, string aStatus)
		{
			// When called from a thread other than the UI thread, the call is re-sent to the UI
			// thread with a blocking Invoke, so the caller waits until the caption has been set.
			if (InvokeRequired == true)
				Invoke(new UpdateStatusBarEventHandler(UpdateStatusBar), new object[] { aPrintPreviewStatusBar, aStatus });
			else
			{
				switch (aPrintPreviewStatusBar)
				{
					case PrintPreviewStatusBar.Left: barItemStatusBarLeft.Caption = aStatus; break;
					case PrintPreviewStatusBar.Middle: barItemStatusBarMiddle.Caption = aStatus; break;
					case PrintPreviewStatusBar.Right: barItemStatusBarRight.Caption = aStatus; break;
				}
				// Runs for any pane value, including one that matches no case, so the status bar
				// is repainted even when no caption changed.
				ForceUpdateStatusAndMenuBar();
			}
		}

		/// <summary>
		/// Has no fallback: with no QueryIsReportCompleted handler, reading it throws.
		/// </summary>
		public bool IsReportCompleted
		{
			get
			{
				if (QueryIsReportCompleted != null)
					return QueryIsReportCompleted();
				else
					throw new ApplicationException("QueryIsReportCompleted event not implemented.");
			}
		}
		/// <summary>
		/// Backing value for the explicit IPrintPreview.Enabled, which is separate from the
		/// Control.Enabled property that OnCloseQuery checks.
		/// </summary>
		bool _isEnabled = true;
		bool IPrintPreview.Enabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				SwitchEnabledState(value);
			}
		}
		/// <summary>
		/// Every item linked directly on the toolbar and status bar first takes the new state. The
		/// three status captions are then always re-enabled so status text stays readable.
		/// </summary>
		private void SwitchEnabledState(bool aIsEnable)
		{
			_isEnabled = aIsEnable;
			foreach (BarItemLink link in barMain.ItemLinks)
			{
				link.Item.Enabled = _isEnabled;
			}
			foreach (BarItemLink link in barStatus.ItemLinks)
			{
				link.Item.Enabled = _isEnabled;
			}
			barItemStatusBarLeft.Enabled = barItemStatusBarMiddle.Enabled = barItemStatusBarRight.Enabled = true;
			// With cancel support, navigation and zoom stay usable while disabled, and Stop is
			// enabled exactly when the rest is disabled, so during generation (aIsEnable false)
			// only Stop and browsing work.
			if (_optionsSupported.ReportGenerationCancel == true)
			{
				barItemStopReport.Enabled = barItemZoomPercentage.Enabled =
					barItemLastPage.Enabled = barItemNextPage.Enabled =
					barItemFirstPage.Enabled = barItemPageNumber.Enabled =
					barItemZoomWholePage.Enabled = barItemZoomPageWidth.Enabled =
					barItemZoomIn.Enabled = barItemZoomOut.Enabled =
					barItemPreviousPage.Enabled = true;
				barItemStopReport.Enabled = !_isEnabled;
			}
			// Because && short-circuits, IsReportCompleted is queried only when enabling; enabling
			// therefore requires a QueryIsReportCompleted handler, and the output commands stay
			// off until the report is complete.
			barItemExportToExcel.Enabled = barItemExportToPdf.Enabled =
				barItemExportToRtf.Enabled = barItemExportToText.Enabled =
				barItemCustomize.Enabled = barItemPrint.Enabled = barItemExportToHtml.Enabled = aIsEnable && IsReportCompleted;
			ForceUpdateStatusAndMenuBar();
			// Pumps pending messages so the new enabled states are painted before the caller
			// carries on with long work.
			Application.DoEvents();
		}

		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QualaLinPrintPreview));
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barMain = new DevExpress.XtraBars.Bar();
			this.barItemFileMenu = new DevExpress.XtraBars.BarSubItem();
			this.barItemCustomize = new DevExpress.XtraBars.BarButtonItem();
			this.barItemExportToExcel = new DevExpress.XtraBars.BarButtonItem();
			this.barItemExportToPdf = new DevExpress.XtraBars.BarButtonItem();
			this.barItemExportToRtf = new DevExpress.XtraBars.BarButtonItem();
			this.barItemExportToText = new DevExpress.XtraBars.BarButtonItem();
			this.barItemExportToHtml = new DevExpress.XtraBars.BarButtonItem();
			this.barItemPrint = new DevExpress.XtraBars.BarButtonItem();
			this.barItemClose = new DevExpress.XtraBars.BarButtonItem();
			this.barItemPageNumber = new DevExpress.XtraBars.BarEditItem();
			this.txtPageNumber = new RepositoryItemQualaLinTextEdit();
			this.barItemFirstPage = new DevExpress.XtraBars.BarButtonItem();
			this.barItemPreviousPage = new DevExpress.XtraBars.BarButtonItem();
			this.barItemNextPage = new DevExpress.XtraBars.BarButtonItem();
			this.barItemLastPage = new DevExpress.XtraBars.BarButtonItem();
			this.barItemZoomPercentage = new DevExpress.XtraBars.BarEditItem();
			this.cbZoomFactor = new RepositoryItemQualaLinComboBoxEdit();
			this.barItemZoomWholePage = new DevExpress.XtraBars.BarButtonItem();
			this.barItemZoomPageWidth = new DevExpress.XtraBars.BarButtonItem();
			this.barItemZoomIn = new DevExpress.XtraBars.BarButtonItem();
			this.barItemZoomOut = new DevExpress.XtraBars.BarButtonItem();
			this.barItemOrientation = new DevExpress.XtraBars.BarEditItem();
			this.cbOrientation = new RepositoryItemQualaLinComboBoxEdit();
			this.barStatus = new DevExpress.XtraBars.Bar();
			this.barItemStopReport = new DevExpress.XtraBars.BarButtonItem();
			this.barItemStatusBarLeft = new DevExpress.XtraBars.BarStaticItem();
			this.barItemStatusBarMiddle = new DevExpress.XtraBars.BarStaticItem();
			this.barItemStatusBarRight = new DevExpress.XtraBars.BarStaticItem();
			this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
			this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
			this.barManagerPersistentRepository = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.repositoryItemQualaLinComboBoxEdit1 = new RepositoryItemQualaLinComboBoxEdit();
			this.panelFiller = new System.Windows.Forms.Panel();
			this.dlgSave = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPageNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbZoomFactor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOrientation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemQualaLinComboBoxEdit1)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowMoveBarOnToolbar = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
																			this.barMain,
																			this.barStatus});
			this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
																								 new DevExpress.XtraBars.BarManagerCategory("StatusBar", new System.Guid("6d19bb4e-b4a8-440a-b3bc-dd438430cc74")),
																								 new DevExpress.XtraBars.BarManagerCategory("MainMenu", new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c"))});
			this.barManager.Controller = this.barAndDockingController;
			this.barManager.DockControls.Add(this.barDockControl1);
			this.barManager.DockControls.Add(this.barDockControl2);
			this.barManager.DockControls.Add(this.barDockControl3);
			this.barManager.DockControls.Add(this.barDockControl4);
			this.barManager.ExternalRepository = this.barManagerPersistentRepository;
			this.barManager.Form = this;
			this.barManager.Images = this.imageList;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
																				 this.barItemFileMenu,
																				 this.barItemPrint,
																				 this.barItemPageNumber,
																				 this.barItemFirstPage,
																				 this.barItemPreviousPage,
																				 this.barItemNextPage,
																				 this.barItemLastPage,
																				 this.barItemZoomPercentage,
																				 this.barItemZoomWholePage,
																				 this.barItemZoomPageWidth,
																				 this.barItemZoomIn,
																				 this.barItemZoomOut,
																				 this.barItemStopReport,
																				 this.barItemStatusBarLeft,
																				 this.barItemStatusBarMiddle,
																				 this.barItemStatusBarRight,
																				 this.barItemOrientation,
																				 this.barItemCustomize,
																				 this.barItemExportToExcel,
																				 this.barItemExportToPdf,
																				 this.barItemExportToRtf,
																				 this.barItemExportToText,
																				 this.barItemExportToHtml,
																				 this.barItemClose});
			this.barManager.MainMenu = this.barMain;
			this.barManager.MaxItemId = 43;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																											   this.repositoryItemQualaLinComboBoxEdit1});
			this.barManager.ShowCloseButton = true;
			this.barManager.StatusBar = this.barStatus;
			this.barManager.CloseButtonClick += new EventHandler(this.barManager_CloseButtonClick);
			// 
			// barMain
			// 
			this.barMain.BarItemHorzIndent = 2;
			this.barMain.BarName = "ToolBar";
			this.barMain.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.barMain.DockCol = 0;
			this.barMain.DockRow = 0;
			this.barMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemFileMenu, true),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrint, true),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemPageNumber, true),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemFirstPage),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemPreviousPage),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemNextPage),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemLastPage),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemZoomPercentage, true),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemZoomWholePage),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemZoomPageWidth),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemZoomIn),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemZoomOut),
																								 new DevExpress.XtraBars.LinkPersistInfo(this.barItemOrientation, true)});
			this.barMain.OptionsBar.AllowQuickCustomization = false;
			this.barMain.OptionsBar.DrawDragBorder = false;
			this.barMain.OptionsBar.MultiLine = true;
			this.barMain.OptionsBar.UseWholeRow = true;
			this.barMain.Text = "ToolBar";
			// 
			// barItemFileMenu
			// 
			this.barItemFileMenu.Caption = "File";
			this.barItemFileMenu.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemFileMenu.Id = 26;
			this.barItemFileMenu.ImageIndex = 0;
			this.barItemFileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																										 new DevExpress.XtraBars.LinkPersistInfo(this.barItemCustomize, true),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToExcel, true),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToPdf),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToRtf),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToText),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToHtml),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrint, true),
																										 new DevExpress.XtraBars.LinkPersistInfo(this.barItemClose, true)});
			this.barItemFileMenu.Name = "barItemFileMenu";
			this.barItemFileMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// barItemCustomize
			// 
			this.barItemCustomize.Caption = "Customize ...";
			this.barItemCustomize.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemCustomize.Description = "Customize Print Preview";
			this.barItemCustomize.Hint = "Customize Print Preview";
			this.barItemCustomize.Id = 35;
			this.barItemCustomize.ImageIndex = 3;
			this.barItemCustomize.Name = "barItemCustomize";
			this.barItemCustomize.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemCustomize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCustomize_ItemClick);
			// 
			// barItemExportToExcel
			// 
			this.barItemExportToExcel.Caption = "Export to Excel ...";
			this.barItemExportToExcel.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemExportToExcel.Id = 29;
			this.barItemExportToExcel.ImageIndex = 4;
			this.barItemExportToExcel.Name = "barItemExportToExcel";
			this.barItemExportToExcel.Tag = 0;
			this.barItemExportToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToFile_ItemClick);
			// 
			// barItemExportToPdf
			// 
			this.barItemExportToPdf.Caption = "Export to Pdf ...";
			this.barItemExportToPdf.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemExportToPdf.Id = 30;
			this.barItemExportToPdf.ImageIndex = 5;
			this.barItemExportToPdf.Name = "barItemExportToPdf";
			this.barItemExportToPdf.Tag = 1;
			this.barItemExportToPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToFile_ItemClick);
			// 
			// barItemExportToRtf
			// 
			this.barItemExportToRtf.Caption = "Export to Rtf ...";
			this.barItemExportToRtf.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemExportToRtf.Id = 33;
			this.barItemExportToRtf.ImageIndex = 6;
			this.barItemExportToRtf.Name = "barItemExportToRtf";
			this.barItemExportToRtf.Tag = 2;
			this.barItemExportToRtf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToFile_ItemClick);
			// 
			// barItemExportToText
			// 
			this.barItemExportToText.Caption = "Export to &Text ...";
			this.barItemExportToText.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemExportToText.Id = 32;
			this.barItemExportToText.ImageIndex = 7;
			this.barItemExportToText.Name = "barItemExportToText";
			this.barItemExportToText.Tag = 3;
			this.barItemExportToText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToFile_ItemClick);
			// 
			// barItemExportToHtml
			// 
			this.barItemExportToHtml.Caption = "Export to Html ...";
			this.barItemExportToHtml.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemExportToHtml.Id = 31;
			this.barItemExportToHtml.ImageIndex = 8;
			this.barItemExportToHtml.Name = "barItemExportToHtml";
			this.barItemExportToHtml.Tag = 4;
			this.barItemExportToHtml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToFile_ItemClick);
			// 
			// barItemPrint
			// 
			this.barItemPrint.Caption = "Print...";
			this.barItemPrint.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemPrint.Description = "Print current document.";
			this.barItemPrint.Hint = "Print current document";
			this.barItemPrint.Id = 0;
			this.barItemPrint.ImageIndex = 9;
			this.barItemPrint.Name = "barItemPrint";
			this.barItemPrint.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrint_ItemClick);
			// 
			// barItemClose
			// 
			this.barItemClose.Caption = "Close";
			this.barItemClose.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemClose.Id = 42;
			this.barItemClose.ImageIndex = 10;
			this.barItemClose.Name = "barItemClose";
			this.barItemClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemClose_ItemClick);
			// 
			// barItemPageNumber
			// 
			this.barItemPageNumber.Caption = "Page";
			this.barItemPageNumber.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemPageNumber.Description = "Jump to a page.";
			this.barItemPageNumber.Edit = this.txtPageNumber;
			this.barItemPageNumber.EditValue = "";
			this.barItemPageNumber.Hint = "Jump to a page";
			this.barItemPageNumber.Id = 19;
			this.barItemPageNumber.Name = "barItemPageNumber";
			this.barItemPageNumber.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.barItemPageNumber.UseOwnFont = true;
			this.barItemPageNumber.HiddenEditor += new ItemClickEventHandler(this.barItemPageNumber_HiddenEditor);
			// 
			// txtPageNumber
			// 
			this.txtPageNumber.Name = "txtPageNumber";
			// 
			// barItemFirstPage
			// 
			this.barItemFirstPage.Caption = "First Page";
			this.barItemFirstPage.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemFirstPage.Hint = "First Page (Home)";
			this.barItemFirstPage.Id = 2;
			this.barItemFirstPage.ImageIndex = 11;
			this.barItemFirstPage.Name = "barItemFirstPage";
			this.barItemFirstPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFirstPage_ItemClick);
			// 
			// barItemPreviousPage
			// 
			this.barItemPreviousPage.Caption = "Previous Page";
			this.barItemPreviousPage.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemPreviousPage.Hint = "Previous Page (PgUp)";
			this.barItemPreviousPage.Id = 3;
			this.barItemPreviousPage.ImageIndex = 12;
			this.barItemPreviousPage.Name = "barItemPreviousPage";
			this.barItemPreviousPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPreviousPage_ItemClick);
			// 
			// barItemNextPage
			// 
			this.barItemNextPage.Caption = "Next Page";
			this.barItemNextPage.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemNextPage.Hint = "Next Page (PgDn)";
			this.barItemNextPage.Id = 4;
			this.barItemNextPage.ImageIndex = 13;
			this.barItemNextPage.Name = "barItemNextPage";
			this.barItemNextPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemNextPage_ItemClick);
			// 
			// barItemLastPage
			// 
			this.barItemLastPage.Caption = "Last Page";
			this.barItemLastPage.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemLastPage.Hint = "Last Page (End)";
			this.barItemLastPage.Id = 5;
			this.barItemLastPage.ImageIndex = 14;
			this.barItemLastPage.Name = "barItemLastPage";
			this.barItemLastPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemLastPage_ItemClick);
			// 
			// barItemZoomPercentage
			// 
			this.barItemZoomPercentage.Caption = "Zoom";
			this.barItemZoomPercentage.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemZoomPercentage.Edit = this.cbZoomFactor;
			this.barItemZoomPercentage.Hint = "Set Zoom level";
			this.barItemZoomPercentage.Id = 20;
			this.barItemZoomPercentage.Name = "barItemZoomPercentage";
			this.barItemZoomPercentage.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.barItemZoomPercentage.UseOwnFont = true;
			this.barItemZoomPercentage.Width = 80;

			this.barItemZoomPercentage.HiddenEditor += new ItemClickEventHandler(this.barItemZoomPercentage_HiddenEditor);
			// 
			// cbZoomFactor
			// 
			this.cbZoomFactor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																									  new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbZoomFactor.DropDownRows = 9;
			this.cbZoomFactor.Name = "cbZoomFactor";
			// 
			// barItemZoomWholePage
			// 
			this.barItemZoomWholePage.Caption = "Whole Page";
			this.barItemZoomWholePage.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemZoomWholePage.Hint = "Show Whole Page";
			this.barItemZoomWholePage.Id = 9;
			this.barItemZoomWholePage.ImageIndex = 15;
			this.barItemZoomWholePage.Name = "barItemZoomWholePage";
			this.barItemZoomWholePage.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.barItemZoomWholePage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemZoomWholePage_ItemClick);
			// 
			// barItemZoomPageWidth
			// 
			this.barItemZoomPageWidth.Caption = "Page Width";
			this.barItemZoomPageWidth.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemZoomPageWidth.Hint = "Show Page Width";
			this.barItemZoomPageWidth.Id = 10;
			this.barItemZoomPageWidth.ImageIndex = 16;
			this.barItemZoomPageWidth.Name = "barItemZoomPageWidth";
			this.barItemZoomPageWidth.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
			this.barItemZoomPageWidth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemZoomPageWidth_ItemClick);
			// 
			// barItemZoomIn
			// 
			this.barItemZoomIn.Caption = "Zoom In";
			this.barItemZoomIn.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemZoomIn.Hint = "Zoom In";
			this.barItemZoomIn.Id = 11;
			this.barItemZoomIn.ImageIndex = 17;
			this.barItemZoomIn.Name = "barItemZoomIn";
			this.barItemZoomIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemZoomIn_ItemClick);
			// 
			// barItemZoomOut
			// 
			this.barItemZoomOut.Caption = "Zoom Out";
			this.barItemZoomOut.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemZoomOut.Hint = "Zoom Out";
			this.barItemZoomOut.Id = 12;
			this.barItemZoomOut.ImageIndex = 18;
			this.barItemZoomOut.Name = "barItemZoomOut";
			this.barItemZoomOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemZoomOut_ItemClick);
			// 
			// barItemOrientation
			// 
			this.barItemOrientation.Caption = "Orientation";
			this.barItemOrientation.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemOrientation.Edit = this.cbOrientation;
			this.barItemOrientation.Hint = "Set report orientation.";
			this.barItemOrientation.Id = 38;
			this.barItemOrientation.Name = "barItemOrientation";
			this.barItemOrientation.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.barItemOrientation.UseOwnFont = true;
			this.barItemOrientation.Width = 80;
			this.barItemOrientation.HiddenEditor += new ItemClickEventHandler(this.barItemOrientation_HiddenEditor);
			// 
			// cbOrientation
			// 
			this.cbOrientation.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																									   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbOrientation.Name = "cbOrientation";
			// 
			// barStatus
			// 
			this.barStatus.BarItemHorzIndent = 2;
			this.barStatus.BarItemVertIndent = 0;
			this.barStatus.BarName = "StatusBar";
			this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.barStatus.DockCol = 0;
			this.barStatus.DockRow = 0;
			this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
																								   new DevExpress.XtraBars.LinkPersistInfo(this.barItemStopReport),
																								   new DevExpress.XtraBars.LinkPersistInfo(this.barItemStatusBarLeft, true),
																								   new DevExpress.XtraBars.LinkPersistInfo(this.barItemStatusBarMiddle, true),
																								   new DevExpress.XtraBars.LinkPersistInfo(this.barItemStatusBarRight, true)});
			this.barStatus.OptionsBar.AllowQuickCustomization = false;
			this.barStatus.OptionsBar.DrawDragBorder = false;
			this.barStatus.OptionsBar.DrawSizeGrip = true;
			this.barStatus.OptionsBar.UseWholeRow = true;
			this.barStatus.Text = "StatusBar";
			// 
			// barItemStopReport
			// 
			this.barItemStopReport.Caption = "Stop";
			this.barItemStopReport.CategoryGuid = new System.Guid("6d19bb4e-b4a8-440a-b3bc-dd438430cc74");
			this.barItemStopReport.Description = "Stop report generation";
			this.barItemStopReport.Hint = "Stop report generation";
			this.barItemStopReport.Id = 34;
			this.barItemStopReport.ImageIndex = 19;
			this.barItemStopReport.Name = "barItemStopReport";
			this.barItemStopReport.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemStopReport.ItemPress += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStopReport_ItemPress);
			// 
			// barItemStatusBarLeft
			// 
			this.barItemStatusBarLeft.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
			this.barItemStatusBarLeft.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.barItemStatusBarLeft.CategoryGuid = new System.Guid("6d19bb4e-b4a8-440a-b3bc-dd438430cc74");
			this.barItemStatusBarLeft.Id = 23;
			this.barItemStatusBarLeft.Name = "barItemStatusBarLeft";
			this.barItemStatusBarLeft.RightIndent = 4;
			this.barItemStatusBarLeft.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barItemStatusBarLeft.Width = 80;
			// 
			// barItemStatusBarMiddle
			// 
			this.barItemStatusBarMiddle.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
			this.barItemStatusBarMiddle.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.barItemStatusBarMiddle.CategoryGuid = new System.Guid("6d19bb4e-b4a8-440a-b3bc-dd438430cc74");
			this.barItemStatusBarMiddle.Id = 24;
			this.barItemStatusBarMiddle.Name = "barItemStatusBarMiddle";
			this.barItemStatusBarMiddle.RightIndent = 4;
			this.barItemStatusBarMiddle.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barItemStatusBarMiddle.Width = 80;
			// 
			// barItemStatusBarRight
			// 
			this.barItemStatusBarRight.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Spring;
			this.barItemStatusBarRight.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.barItemStatusBarRight.CategoryGuid = new System.Guid("6d19bb4e-b4a8-440a-b3bc-dd438430cc74");
			this.barItemStatusBarRight.Id = 25;
			this.barItemStatusBarRight.Name = "barItemStatusBarRight";
			this.barItemStatusBarRight.RightIndent = 4;
			this.barItemStatusBarRight.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barItemStatusBarRight.Width = 32;
			// 
			// barAndDockingController
			// 
			this.barAndDockingController.LookAndFeel.SkinName = "QualaLinGeneral";   
			this.barAndDockingController.LookAndFeel.UseDefaultLookAndFeel = false;
			this.barAndDockingController.PaintStyleName = "Skin";
			this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
			this.barAndDockingController.PropertiesBar.SubmenuHasShadow = false;
			// 
			// barManagerPersistentRepository
			// 
			this.barManagerPersistentRepository.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
																														  this.txtPageNumber,
																														  this.cbZoomFactor,
																														  this.cbOrientation});
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			this.imageList.Images.SetKeyName(5, "");
			this.imageList.Images.SetKeyName(6, "");
			this.imageList.Images.SetKeyName(7, "");
			this.imageList.Images.SetKeyName(8, "");
			this.imageList.Images.SetKeyName(9, "");
			this.imageList.Images.SetKeyName(10, "");
			this.imageList.Images.SetKeyName(11, "");
			this.imageList.Images.SetKeyName(12, "");
			this.imageList.Images.SetKeyName(13, "");
			this.imageList.Images.SetKeyName(14, "");
			this.imageList.Images.SetKeyName(15, "");
			this.imageList.Images.SetKeyName(16, "");
			this.imageList.Images.SetKeyName(17, "");
			this.imageList.Images.SetKeyName(18, "");
			this.imageList.Images.SetKeyName(19, "");
			// 
			// repositoryItemQualaLinComboBoxEdit1
			// 
			this.repositoryItemQualaLinComboBoxEdit1.AutoHeight = false;
			this.repositoryItemQualaLinComboBoxEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																														 new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemQualaLinComboBoxEdit1.Name = "repositoryItemQualaLinComboBoxEdit1";
			// 
			// panelFiller
			// 
			this.panelFiller.BackColor = System.Drawing.Color.DarkGray;
			this.panelFiller.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelFiller.Location = new System.Drawing.Point(0, 26);
			this.panelFiller.Name = "panelFiller";
			this.panelFiller.Size = new System.Drawing.Size(698, 248);
			this.panelFiller.TabIndex = 4;
			// 
			// QualaLinPrintPreview
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panelFiller,
																		  this.barDockControl3,
																		  this.barDockControl4,
																		  this.barDockControl2,
																		  this.barDockControl1});
			this.Name = "QualaLinPrintPreview";
			this.Size = new System.Drawing.Size(698, 296);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPageNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbZoomFactor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cbOrientation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemQualaLinComboBoxEdit1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Private Methods
		private void CheckIfInitialized()
		{
			// Guards setters that may change only before Initialize completes.
			if (_isInitialized == true)
				throw new ApplicationException("Some properties can only be changed if the component has not been initialized.");
		}
		/// <summary>
		/// The consumer must handle CreateViewer and return a non-null control, otherwise this
		/// throws. The returned control fills panelFiller, replacing the grey filler area.
		/// </summary>
		private void EnsureViewerIsCreated()
		{
			if (CreateViewer != null)
			{
				_viewer = CreateViewer();
				if(_viewer != null)
				{
					_viewer.Location = new Point(0, 0);
					_viewer.Size = this.panelFiller.Size;
					_viewer.Dock = DockStyle.Fill;
					this.panelFiller.Controls.Add(_viewer);
					return;
				}
			}
			throw new ApplicationException("The Vewier component must be created in the CreateViewer event handler.");
		}
		/// <summary>
		/// For each adapter, registers its item with the bar manager and inserts it into the File
		/// menu at the link currently at adapter.Index. The adapter's Tag is then set to whatever
		/// QueryReport returns, or null with no handler.
		/// </summary>
		private void AddBarItems(BarItemAdapter[] aBarItemAdapters)
		{
			if ((aBarItemAdapters == null) || (aBarItemAdapters.Length == 0))
				return;
			foreach (BarItemAdapter adapter in aBarItemAdapters)
			{
				barManager.Items.Add(adapter.BarItem);
				// Indexes the File menu's current links, so each insertion shifts the positions
				// that later adapters' Index values refer to.
				barItemFileMenu.InsertItem((barItemFileMenu.ItemLinks)[adapter.Index], adapter.BarItem);
				adapter.Tag = GetReport();
			}
		}
		private object GetReport()
		{
			if (QueryReport != null)
				return QueryReport();
			else
				return null;
		}
		/// <summary>
		/// Only the status bar's internal control is refreshed; Update forces its pending repaint
		/// to happen now instead of waiting for the message loop.
		/// </summary>
		private void ForceUpdateStatusAndMenuBar()
		{
			if (_barControl == null)
			{
				// Use reflection to reference the internal status bar control.
				PropertyInfo pInfo = barStatus.GetType().GetProperty("BarControl", BindingFlags.Instance | BindingFlags.NonPublic);
				// If the non-public BarControl property is not found, nothing is cached and the
				// Debug.Assert reports it in debug builds.
				if (pInfo != null)
					_barControl = (CustomBarControl)pInfo.GetValue(barStatus, null);
				Debug.Assert(_barControl != null, "Bar Control is not available. DevExpress must have changed their implementation.");
			}
			_barControl.Update();
		}
		#endregion

		#region Event Handlers Area
		private void barItemClose_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnCloseQuery();
		}

		private void barManager_CloseButtonClick(object sender, System.EventArgs e)
		{
			OnCloseQuery();
		}
		/// <summary>
		/// Both the Close menu item and the bar manager's close button come here. The request is
		/// raised only while the control itself (Control.Enabled) is enabled.
		/// </summary>
		private void OnCloseQuery()
		{
			if ((this.Enabled == true) && (CloseQuery != null))
				CloseQuery();
		}
		private void barItemZoomWholePage_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnRequestPageZoomChange(PageZoom.WholePageZoom());
		}

		private void barItemZoomPageWidth_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnRequestPageZoomChange(PageZoom.PageWidthZoom());
		}

		private void barItemZoomPercentage_HiddenEditor(object sender, ItemClickEventArgs e)
		{
			// Runs when the zoom editor closes; the edited text, such as "200%" or "Whole Page",
			// is handed to PageZoom.Parse.
			OnRequestPageZoomChange(PageZoom.Parse(barItemZoomPercentage.EditValue.ToString()));
		}

		private void barItemZoomIn_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnRequestPageZoomChange(PageZoom.ZoomIn());
		}

		private void barItemZoomOut_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnRequestPageZoomChange(PageZoom.ZoomOut());
		}
		/// <summary>
		/// A null zoom does not reach the viewer; instead UpdatePageZoom rewrites the editor from
		/// the viewer's current zoom, replacing whatever text the user left. Without a
		/// PerformPageZoomChange handler nothing happens, not even that refresh.
		/// </summary>
		private void OnRequestPageZoomChange(PageZoom aPageZoom)
		{
			if (PerformPageZoomChange != null)
			{
				if (aPageZoom != null)
					PerformPageZoomChange(aPageZoom);
				else
					UpdatePageZoom();
			}
		}
		private void barItemOrientation_HiddenEditor(object sender, ItemClickEventArgs e)
		{
			// The edit value is cast straight to PageOrientation; the combo items are
			// PageOrientation values added in InitializeControls.
			OnRequestPageOrientationChange((PageOrientation)barItemOrientation.EditValue);
		}
		private void OnRequestPageOrientationChange(PageOrientation aPageOrientation)
		{
			if (PerformPageOrientationChange != null)
				PerformPageOrientationChange(aPageOrientation);
		}
		private void barItemPageNumber_HiddenEditor(object sender, ItemClickEventArgs e)
		{
			// Parses the typed page text into navigation arguments; a null result makes
			// OnRequestPageNavigation restore the current page number instead.
			OnRequestPageNavigation(RequestPageNavigationEventHandlerArgs.Parse(barItemPageNumber.EditValue.ToString()));
		}

		private void barItemFirstPage_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnRequestPageNavigation(new RequestPageNavigationEventHandlerArgs(PageNavigationMode.First));
		}

		private void barItemPreviousPage_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnRequestPageNavigation(new RequestPageNavigationEventHandlerArgs(PageNavigationMode.Prior));
		}

		private void barItemLastPage_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnRequestPageNavigation(new RequestPageNavigationEventHandlerArgs(PageNavigationMode.Last));
		}

		private void barItemNextPage_ItemClick(object sender, ItemClickEventArgs e)
		{
			OnRequestPageNavigation(new RequestPageNavigationEventHandlerArgs(PageNavigationMode.Next));
		}
		/// <summary>
		/// Same pattern as zoom: a null request refreshes the page display from QueryPageNumber and
		/// QueryPageCount, and with no PerformPageNavigation handler nothing happens.
		/// </summary>
		private void OnRequestPageNavigation(RequestPageNavigationEventHandlerArgs aEventArgs)
		{
			if (PerformPageNavigation != null)
			{
				if (aEventArgs != null)
					PerformPageNavigation(aEventArgs);
				else
					UpdatePageNumber();
			}
		}

		private void barItemCustomize_ItemClick(object sender, ItemClickEventArgs e)
		{
			// BeginInvoke posts the call to the message queue, so customization runs after the bar
			// manager's click handling has returned.
			this.BeginInvoke(new MethodInvoker(OnCustomize));
		}
		private void OnCustomize()
		{
			if (PerformCustomization != null)
				PerformCustomization();
		}

		private void barItemExportToFile_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The integer Tag set on each export item in InitializeComponent is cast to
			// PrintPreviewExportFileFormat. The empty string fills the second delegate parameter,
			// which OnExportToFile ignores.
			this.BeginInvoke(new PerformExportToFileEventHandler(OnExportToFile), new object[] { (PrintPreviewExportFileFormat)e.Item.Tag, (string)string.Empty });
		}
		private void OnExportToFile(PrintPreviewExportFileFormat aExportFileFormat, string aIgnoredParameter)
		{
			// Chooses the default extension and filter for the format; any other value throws
			// before the dialog opens.
			switch (aExportFileFormat)
			{
				case PrintPreviewExportFileFormat.Excel:
					dlgSave.DefaultExt = "xls";
					dlgSave.Filter = "Microsoft Excel File (*.xls)|*.xls|All Files (*.*)|*.*";
					break;
				case PrintPreviewExportFileFormat.Pdf:
					dlgSave.DefaultExt = "pdf";
					dlgSave.Filter = "Adobe PDF File (*.pdf)|*.pdf|All Files (*.*)|*.*";
					break;
				case PrintPreviewExportFileFormat.Rtf:
					dlgSave.DefaultExt = "rtf";
					dlgSave.Filter = "Rich Text File (*.rtf)|*.rtf|All Files (*.*)|*.*";
					break;
				case PrintPreviewExportFileFormat.Text:
					dlgSave.DefaultExt = "txt";
					dlgSave.Filter = "Text File (*.txt)|*.txt|All Files (*.*)|*.*";
					break;
				case PrintPreviewExportFileFormat.Html:
					dlgSave.DefaultExt = "html";
					dlgSave.Filter = "Web Page File (*.html)|*.html|All Files (*.*)|*.*";
					break;
				default:
					throw new ApplicationException("Not supported file format.");
			}
			// The suggested name is built from the extension, so a PDF export suggests
			// "Report.pdf".
			dlgSave.FileName = "Report." + dlgSave.DefaultExt;
			if (dlgSave.ShowDialog() == DialogResult.OK)
			{ 
				// The save dialog is shown even with no PerformExportToFile handler; in that case
				// the chosen file name is dropped.
				if (PerformExportToFile == null)
					return;
				// Lets the closed dialog's area repaint before the export blocks the UI thread.
				Application.DoEvents();
				_viewer.Cursor = Cursors.WaitCursor;
				try
				{
					PerformExportToFile(aExportFileFormat, dlgSave.FileName);
				}
				finally
				{
					// Runs in finally, so the viewer's cursor goes back to normal even if the
					// export handler throws.
					_viewer.Cursor = Cursors.Default;
				}
			}

		}


		private void barItemPrint_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.BeginInvoke(new MethodInvoker(OnPrint));
		}
		private void OnPrint()
		{
			if (PerformPrint != null)
				PerformPrint();
		}

		/// <summary>
		/// Unlike print, customize and export, cancellation is raised directly inside the bar event
		/// rather than posted with BeginInvoke.
		/// </summary>
		private void barItemStopReport_ItemPress(object sender, ItemClickEventArgs e)
		{
			if (PerformCancelReportGeneration != null)
				PerformCancelReportGeneration();
		}
		#endregion

		#region Private Properties
		/// <summary>
		/// Each of these private properties forwards to its Query* event and throws
		/// ApplicationException when no handler is attached, so every Update* method depends on the
		/// matching handlers.
		/// </summary>
		private PageOrientation PageOrientation
		{
			get
			{
				if (QueryPageOrientation != null)
					return QueryPageOrientation();
				else
				{
					throw new ApplicationException("QueryPageOrientation event not implemented.");
				}
			}
		}
		private PageZoom PageZoom
		{
			get
			{
				if (QueryPageZoom != null)
					return QueryPageZoom();
				else
				{
					throw new ApplicationException("QueryPageZoom event not implemented.");
				}
			}
		}
		private int PageNumber
		{
			get
			{
				if (QueryPageNumber != null)
					return QueryPageNumber();
				else
					throw new ApplicationException("QueryPageNumber event not implemented.");
			}
		}
		private int PageCount
		{
			get
			{
				if (QueryPageCount != null)
					return QueryPageCount();
				else
					throw new ApplicationException("QueryPageCount event not implemented.");
			}
		}
		#endregion
	}
}
