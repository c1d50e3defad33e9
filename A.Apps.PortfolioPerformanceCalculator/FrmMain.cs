/*
 * Hosts plugin items in one main window and runs the application's startup and shutdown. Main
 * calls InitializeApplication, which prepares skins, the database, AppController and a named mutex
 * and then builds the application context, either with a splash form or with FrmMain directly; it
 * then runs the message loop and finally releases the mutex. The constructor builds the designer
 * UI, initializes the host adapter, loads plugins and fills the navigation bar from their groups,
 * and Shown starts the local task manager and the start page. After that, events from
 * appHostAdapter drive the form: tabs, modal forms or full-screen panels as host controls, status
 * bar text, an embedded and a floating progress bar, and the log list, with calls from other
 * threads marshalled through Invoke or BeginInvoke. Closing, whether from the menu, a host request
 * or a failed start, goes through CloseApplication, which checks the host and unloads plugins
 * before letting the form close.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using A.Components.PortfolioPerformanceCalculator;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using QualaLin.Visual.Plugins.SystemPlugin;
using DevExpress.UserSkins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraTab;

namespace A.Apps.PortfolioPerformanceCalculator
{
	/// <summary>
	/// MainApplicationHost main form followed by a FrmSplashScreen as a splash form.
	/// </summary>
	public class FrmMain : QualaLinForm
	{
		#region Windows Form Designer generated code



		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Owns the status bar, main menu and log viewer bars, every bar item and both popup menus,
		/// and binds them to this form.
		/// </summary>
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraEditors.Repository.PersistentRepository barManagerRepository;

		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraBars.BarDockControl barDockControl2;
		private DevExpress.XtraBars.BarDockControl barDockControl3;
		private DevExpress.XtraBars.BarDockControl barDockControl4;

		/// <summary>
		/// Holds the status caption, the Cancel button and the embedded progress edit.
		/// UpdateStatusBar repaints it through its internal bar control.
		/// </summary>
		private DevExpress.XtraBars.Bar tbStatusBar;
		private DevExpress.XtraBars.Bar tbMenu;

		/// <summary>
		/// Fill area for non-modal plugin items, one tab per item. Tabs are matched to their items
		/// by Tag.
		/// </summary>
		private QualaLinTab tabClientFormArea;

		private DevExpress.XtraBars.BarSubItem barItemFileMenu;
		private DevExpress.XtraBars.BarButtonItem barItemFileExitMenu;

		/// <summary>
		/// Navigation list rebuilt by PopulateExplorer. Each NavBarItem carries its PluginItem in
		/// Tag.
		/// </summary>
		private NavBarControl nbExplorer;
		private DevExpress.XtraBars.BarButtonItem barItemLoginMenu;
		private NavBarGroup navBarGroup1;
		private NavBarItem navBarItem1;
		private NavBarItem navBarItem2;
		private BarStaticItem barItemStatusBarLeft;
		/// <summary>
		/// Log rows are added by the LogViewer handlers. Changes to its items are made inside lock
		/// (listLog).
		/// </summary>
		internal System.Windows.Forms.ListView listLog;
		internal System.Windows.Forms.ColumnHeader colType;
		internal System.Windows.Forms.ColumnHeader colCategory;
		private System.Windows.Forms.ColumnHeader colMessage;
		private System.Windows.Forms.ColumnHeader colTimeStamp;
		private DevExpress.XtraBars.BarSubItem barItemViewMenu;
		private DevExpress.XtraBars.BarButtonItem barItemShowExplorerMenu;
		private DevExpress.XtraBars.BarButtonItem barItemShowLogMenu;
		/// <summary>
		/// Embedded progress bar. Visibility Never means no progress is shown, and timer ticks
		/// check for that state.
		/// </summary>
		private BarEditItem barItemStatusBarProgress;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar;
		private BarAndDockingController barAndDockingController;
		/// <summary>
		/// Shown only for cancellable operations. Its click runs _cancelCallBack.
		/// </summary>
		private BarButtonItem barItemCancel;
		/// <summary>
		/// The IAppHost behind the AppHost property. Its events are wired to the appHostAdapter_
		/// handlers in InitializeComponent.
		/// </summary>
		private AppHostAdapter appHostAdapter;
		private PopupMenu logViewerPopupMenu;
		private Bar tbLogViewerMenu;
		private DevExpress.XtraBars.BarButtonItem barItemCopyAllRows;
		private DevExpress.XtraBars.BarButtonItem barItemClear;
		private DevExpress.XtraBars.BarButtonItem barItemCopySelectedRows;
		private DockManager dockManager;
		private DockPanel dockPanelExplorer;
		private ControlContainer dockPanel2_Container;
		private DockPanel dockPanelLogViewer;
		private ControlContainer dockPanel1_Container;
		/// <summary>
		/// Small images for bar items, indexed by ImageIndex.
		/// </summary>
		private System.Windows.Forms.ImageList imageList;
		private XtraTabPage xtraTabPage1;
		private BarButtonItem barItemHelpMenu;
		private BarButtonItem barItemSaveToFavorites;
		private PopupMenu navBarPopupMenu;

		private BarButtonItem barItemStartPage;
		/// <summary>
		/// Image 0 is the fallback large image for navigation items that have no 32x32 icon.
		/// </summary>
		private System.Windows.Forms.ImageList imageListLarge;
		/// <summary>
		/// The field starts as true, so the IsFullScreenMode = false call in SetupVisualAppearance
		/// actually runs the restore branch. That call makes the tabs, menu and status bar visible.
		/// </summary>
		private bool _isFullScreenMode = true;
		/// <summary>
		/// Drives auto-updating progress. Its SynchronizingObject is this form, so Elapsed runs on
		/// the UI thread.
		/// </summary>
		private System.Timers.Timer timerProgress;
		/// <summary>
		/// When true, CloseApplication skips all checks and ends the process with exit code -1.
		/// </summary>
		private bool _isForcedShutDown = false;
        /// <summary>
        /// Explorer panel state saved on entering full-screen mode and restored on leaving it.
        /// </summary>
        private bool _isExplorerVisible = true;
        /// <summary>
        /// Log panel state saved and restored the same way as _isExplorerVisible.
        /// </summary>
        private bool _isLogVisible = false;
		/// <summary>
		/// Link under the last right-click, read by Save to Favorites. Every click on the nav bar
		/// resets it.
		/// </summary>
		private NavBarItemLink _linkToPersistToFavorites = null;

		/// <summary>
		/// Built by InitializeApplication and run by Main. It is still null while FrmMain is
		/// constructed inside its constructor call.
		/// </summary>
		private static QualaLinApplicationContext _applicationContext = null;
		/// <summary>
		/// Named mutex created at startup and closed by CleanupApplication.
		/// </summary>
		private static Mutex _mutexWhenApplicationRunning = null;
		/// <summary>
		/// True when this process created the mutex with ownership. CleanupApplication releases the
		/// mutex only in that case.
		/// </summary>
		private static bool _isMutexObtained = false;
		/// <summary>
		/// Percent added to _progressValue on each timer tick, computed in the auto-update handler.
		/// </summary>
		private double _delta;
		/// <summary>
		/// Running auto-update value. It stays a double so that fractional steps accumulate.
		/// </summary>
		private double _progressValue;
		/// <summary>
		/// Callback from the operation that showed the embedded bar, invoked by the Cancel button.
		/// </summary>
		private ParameterlessEventHandler _cancelCallBack;
		/// <summary>
		/// Upper limit for auto-updating. Ticks stop changing the bar once _progressValue passes
		/// it.
		/// </summary>
		private int _progressBarFinishPercent;
		/// <summary>
		/// Found by reflection on the first UpdateStatusBar call and reused afterwards.
		/// </summary>
		private CustomBarControl _barControl;//this variable is for optimal performance gain only.

		/// <summary>
		/// Builds every control and wires every event handler. It adds a sample log row and a
		/// placeholder tab, which Initialize and InitializeTabControl remove later.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "12:54:38 PM",
            "Warning",
            "Category A",
            "Long Message"}, -1);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.tbStatusBar = new DevExpress.XtraBars.Bar();
			this.barItemStatusBarLeft = new DevExpress.XtraBars.BarStaticItem();
			this.barItemCancel = new DevExpress.XtraBars.BarButtonItem();
			this.barItemStatusBarProgress = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.tbMenu = new DevExpress.XtraBars.Bar();
			this.barItemFileMenu = new DevExpress.XtraBars.BarSubItem();
			this.barItemLoginMenu = new DevExpress.XtraBars.BarButtonItem();
			this.barItemFileExitMenu = new DevExpress.XtraBars.BarButtonItem();
			this.barItemViewMenu = new DevExpress.XtraBars.BarSubItem();
			this.barItemShowExplorerMenu = new DevExpress.XtraBars.BarButtonItem();
			this.barItemShowLogMenu = new DevExpress.XtraBars.BarButtonItem();
			this.tbLogViewerMenu = new DevExpress.XtraBars.Bar();
			this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
			this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
			this.dockManager = new DevExpress.XtraBars.Docking.DockManager();
			this.dockPanelLogViewer = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.listLog = new System.Windows.Forms.ListView();
			this.colTimeStamp = new System.Windows.Forms.ColumnHeader();
			this.colType = new System.Windows.Forms.ColumnHeader();
			this.colCategory = new System.Windows.Forms.ColumnHeader();
			this.colMessage = new System.Windows.Forms.ColumnHeader();
			this.dockPanelExplorer = new DevExpress.XtraBars.Docking.DockPanel();
			this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
			this.nbExplorer = new DevExpress.XtraNavBar.NavBarControl();
			this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
			this.navBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
			this.barManagerRepository = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.barItemCopyAllRows = new DevExpress.XtraBars.BarButtonItem();
			this.barItemClear = new DevExpress.XtraBars.BarButtonItem();
			this.barItemCopySelectedRows = new DevExpress.XtraBars.BarButtonItem();
			this.barItemHelpMenu = new DevExpress.XtraBars.BarButtonItem();
			this.barItemSaveToFavorites = new DevExpress.XtraBars.BarButtonItem();
			this.barItemStartPage = new DevExpress.XtraBars.BarButtonItem();
			this.logViewerPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
			this.navBarPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
			this.tabClientFormArea = new QualaLin.Visual.Controls.QualaLinTab();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.timerProgress = new System.Timers.Timer();
			this.appHostAdapter = new QualaLin.Visual.Core.AppHostAdapter(this.components);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
			this.dockPanelLogViewer.SuspendLayout();
			this.dockPanel1_Container.SuspendLayout();
			this.dockPanelExplorer.SuspendLayout();
			this.dockPanel2_Container.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbExplorer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.logViewerPopupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.navBarPopupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabClientFormArea)).BeginInit();
			this.tabClientFormArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timerProgress)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowMoveBarOnToolbar = false;
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.tbStatusBar,
            this.tbMenu,
            this.tbLogViewerMenu});
			this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("StatusBar", new System.Guid("91064d0a-1f42-4048-bca9-6440b03d6a8c")),
            new DevExpress.XtraBars.BarManagerCategory("MainMenu", new System.Guid("c1b308de-714b-4d6c-b040-8c1e6a45d7f3")),
            new DevExpress.XtraBars.BarManagerCategory("LogViewerMenu", new System.Guid("dc9e6f06-4aa5-4d12-9813-28815c36c160"))});
			this.barManager.Controller = this.barAndDockingController;
			this.barManager.DockControls.Add(this.barDockControl1);
			this.barManager.DockControls.Add(this.barDockControl2);
			this.barManager.DockControls.Add(this.barDockControl3);
			this.barManager.DockControls.Add(this.barDockControl4);
			this.barManager.DockManager = this.dockManager;
			this.barManager.DockWindowTabFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.barManager.ExternalRepository = this.barManagerRepository;
			this.barManager.Form = this;
			this.barManager.Images = this.imageList;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemFileMenu,
            this.barItemFileExitMenu,
            this.barItemLoginMenu,
            this.barItemStatusBarLeft,
            this.barItemViewMenu,
            this.barItemShowExplorerMenu,
            this.barItemShowLogMenu,
            this.barItemStatusBarProgress,
            this.barItemCancel,
            this.barItemCopyAllRows,
            this.barItemClear,
            this.barItemCopySelectedRows,
            this.barItemHelpMenu,
            this.barItemSaveToFavorites,
            this.barItemStartPage});
			this.barManager.MainMenu = this.tbMenu;
			this.barManager.MaxItemId = 37;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar});
			this.barManager.StatusBar = this.tbStatusBar;
			// 
			// tbStatusBar
			// 
			this.tbStatusBar.BarItemHorzIndent = 2;
			this.tbStatusBar.BarItemVertIndent = 0;
			this.tbStatusBar.BarName = "StatusBar";
			this.tbStatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.tbStatusBar.DockCol = 0;
			this.tbStatusBar.DockRow = 0;
			this.tbStatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.tbStatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemStatusBarLeft, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCancel, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barItemStatusBarProgress, "", true, true, true, 160)});
			this.tbStatusBar.OptionsBar.AllowQuickCustomization = false;
			this.tbStatusBar.OptionsBar.DrawDragBorder = false;
			this.tbStatusBar.OptionsBar.DrawSizeGrip = true;
			this.tbStatusBar.OptionsBar.RotateWhenVertical = false;
			this.tbStatusBar.OptionsBar.UseWholeRow = true;
			this.tbStatusBar.Text = "StatusBar";
			// 
			// barItemStatusBarLeft
			// 
			this.barItemStatusBarLeft.AutoSize = DevExpress.XtraBars.BarStaticItemSize.Content;
			this.barItemStatusBarLeft.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.barItemStatusBarLeft.Caption = "<Misc. Info>";
			this.barItemStatusBarLeft.CategoryGuid = new System.Guid("91064d0a-1f42-4048-bca9-6440b03d6a8c");
			this.barItemStatusBarLeft.Id = 15;
			this.barItemStatusBarLeft.LeftIndent = 2;
			this.barItemStatusBarLeft.Name = "barItemStatusBarLeft";
			this.barItemStatusBarLeft.RightIndent = 2;
			this.barItemStatusBarLeft.TextAlignment = System.Drawing.StringAlignment.Near;
			this.barItemStatusBarLeft.Width = 32;
			// 
			// barItemCancel
			// 
			this.barItemCancel.Caption = "Cancel";
			this.barItemCancel.CategoryGuid = new System.Guid("91064d0a-1f42-4048-bca9-6440b03d6a8c");
			this.barItemCancel.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemCancel.Glyph")));
			this.barItemCancel.Hint = "Cancel current operation.";
			this.barItemCancel.Id = 24;
			this.barItemCancel.Name = "barItemCancel";
			this.barItemCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemCancel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barItemCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCancel_ItemClick);
			// 
			// barItemStatusBarProgress
			// 
			this.barItemStatusBarProgress.CanOpenEdit = false;
			this.barItemStatusBarProgress.CategoryGuid = new System.Guid("91064d0a-1f42-4048-bca9-6440b03d6a8c");
			this.barItemStatusBarProgress.Edit = this.repositoryItemProgressBar;
			this.barItemStatusBarProgress.EditHeight = 12;
			this.barItemStatusBarProgress.EditValue = 50;
			this.barItemStatusBarProgress.Id = 20;
			this.barItemStatusBarProgress.Name = "barItemStatusBarProgress";
			this.barItemStatusBarProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// repositoryItemProgressBar
			// 
			this.repositoryItemProgressBar.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.repositoryItemProgressBar.Appearance.Options.UseBackColor = true;
			this.repositoryItemProgressBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.repositoryItemProgressBar.EndColor = System.Drawing.Color.RoyalBlue;
			this.repositoryItemProgressBar.Name = "repositoryItemProgressBar";
			this.repositoryItemProgressBar.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
			this.repositoryItemProgressBar.StartColor = System.Drawing.Color.RoyalBlue;
			// 
			// tbMenu
			// 
			this.tbMenu.BarItemHorzIndent = 2;
			this.tbMenu.BarItemVertIndent = 1;
			this.tbMenu.BarName = "Toolbar";
			this.tbMenu.DockCol = 0;
			this.tbMenu.DockRow = 0;
			this.tbMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.tbMenu.FloatLocation = new System.Drawing.Point(712, 179);
			this.tbMenu.FloatSize = new System.Drawing.Size(50, 24);
			this.tbMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFileMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemViewMenu, true)});
			this.tbMenu.OptionsBar.AllowQuickCustomization = false;
			this.tbMenu.OptionsBar.DrawDragBorder = false;
			this.tbMenu.OptionsBar.MultiLine = true;
			this.tbMenu.OptionsBar.UseWholeRow = true;
			this.tbMenu.Text = "Toolbar";
			// 
			// barItemFileMenu
			// 
			this.barItemFileMenu.Caption = "File ";
			this.barItemFileMenu.CategoryGuid = new System.Guid("c1b308de-714b-4d6c-b040-8c1e6a45d7f3");
			this.barItemFileMenu.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemFileMenu.Glyph")));
			this.barItemFileMenu.Id = 4;
			this.barItemFileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemLoginMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFileExitMenu, true)});
			this.barItemFileMenu.Name = "barItemFileMenu";
			this.barItemFileMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// barItemLoginMenu
			// 
			this.barItemLoginMenu.Caption = "Administrator Login...";
			this.barItemLoginMenu.CategoryGuid = new System.Guid("c1b308de-714b-4d6c-b040-8c1e6a45d7f3");
			this.barItemLoginMenu.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemLoginMenu.Glyph")));
			this.barItemLoginMenu.Id = 12;
			this.barItemLoginMenu.Name = "barItemLoginMenu";
			this.barItemLoginMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemLoginMenu_ItemClick);
			// 
			// barItemFileExitMenu
			// 
			this.barItemFileExitMenu.Caption = "E&xit";
			this.barItemFileExitMenu.CategoryGuid = new System.Guid("c1b308de-714b-4d6c-b040-8c1e6a45d7f3");
			this.barItemFileExitMenu.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemFileExitMenu.Glyph")));
			this.barItemFileExitMenu.Id = 5;
			this.barItemFileExitMenu.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt));
			this.barItemFileExitMenu.Name = "barItemFileExitMenu";
			this.barItemFileExitMenu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.miFileExit_ItemClick);
			// 
			// barItemViewMenu
			// 
			this.barItemViewMenu.Caption = "View ";
			this.barItemViewMenu.CategoryGuid = new System.Guid("c1b308de-714b-4d6c-b040-8c1e6a45d7f3");
			this.barItemViewMenu.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemViewMenu.Glyph")));
			this.barItemViewMenu.Id = 16;
			this.barItemViewMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShowExplorerMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShowLogMenu)});
			this.barItemViewMenu.Name = "barItemViewMenu";
			this.barItemViewMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemViewMenu.Popup += new System.EventHandler(this.barItemViewMenu_Popup);
			// 
			// barItemShowExplorerMenu
			// 
			this.barItemShowExplorerMenu.AllowAllUp = true;
			this.barItemShowExplorerMenu.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemShowExplorerMenu.Caption = "Navigation Control";
			this.barItemShowExplorerMenu.CategoryGuid = new System.Guid("c1b308de-714b-4d6c-b040-8c1e6a45d7f3");
			this.barItemShowExplorerMenu.Down = true;
			this.barItemShowExplorerMenu.Id = 17;
			this.barItemShowExplorerMenu.Name = "barItemShowExplorerMenu";
			this.barItemShowExplorerMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemShowExplorerMenu.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShowExplorerMenu_DownChanged);
			// 
			// barItemShowLogMenu
			// 
			this.barItemShowLogMenu.AllowAllUp = true;
			this.barItemShowLogMenu.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.barItemShowLogMenu.Caption = "Log Viewer";
			this.barItemShowLogMenu.CategoryGuid = new System.Guid("c1b308de-714b-4d6c-b040-8c1e6a45d7f3");
			this.barItemShowLogMenu.Down = true;
			this.barItemShowLogMenu.Id = 18;
			this.barItemShowLogMenu.Name = "barItemShowLogMenu";
			this.barItemShowLogMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemShowLogMenu.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShowLogMenu_DownChanged);
			// 
			// tbLogViewerMenu
			// 
			this.tbLogViewerMenu.BarName = "tbLogViewerMenu";
			this.tbLogViewerMenu.DockCol = 0;
			this.tbLogViewerMenu.DockRow = 1;
			this.tbLogViewerMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.tbLogViewerMenu.Text = "Log Viewer Menu";
			this.tbLogViewerMenu.Visible = false;
			// 
			// barAndDockingController
			// 
			this.barAndDockingController.AppearancesBar.MainMenu.ForeColor = System.Drawing.Color.Black;
			this.barAndDockingController.AppearancesBar.MainMenu.Options.UseForeColor = true;
			this.barAndDockingController.AppearancesBar.StatusBar.ForeColor = System.Drawing.Color.Black;
			this.barAndDockingController.AppearancesBar.StatusBar.Options.UseForeColor = true;
			this.barAndDockingController.AppearancesBar.SubMenu.Menu.ForeColor = System.Drawing.Color.Black;
			this.barAndDockingController.AppearancesBar.SubMenu.Menu.Options.UseForeColor = true;
			this.barAndDockingController.AppearancesBar.SubMenu.MenuBar.ForeColor = System.Drawing.Color.Black;
			this.barAndDockingController.AppearancesBar.SubMenu.MenuBar.Options.UseForeColor = true;
			this.barAndDockingController.LookAndFeel.SkinName = "QualaLinGeneral";
			this.barAndDockingController.LookAndFeel.UseDefaultLookAndFeel = false;
			this.barAndDockingController.PaintStyleName = "Skin";
			this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
			this.barAndDockingController.PropertiesBar.SubmenuHasShadow = false;
			// 
			// barDockControl1
			// 
			this.barDockControl1.CausesValidation = false;
			this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControl1.Location = new System.Drawing.Point(0, 0);
			this.barDockControl1.Size = new System.Drawing.Size(790, 49);
			// 
			// barDockControl2
			// 
			this.barDockControl2.CausesValidation = false;
			this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControl2.Location = new System.Drawing.Point(0, 550);
			this.barDockControl2.Size = new System.Drawing.Size(790, 19);
			// 
			// barDockControl3
			// 
			this.barDockControl3.CausesValidation = false;
			this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControl3.Location = new System.Drawing.Point(0, 49);
			this.barDockControl3.Size = new System.Drawing.Size(0, 501);
			// 
			// barDockControl4
			// 
			this.barDockControl4.CausesValidation = false;
			this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControl4.Location = new System.Drawing.Point(790, 49);
			this.barDockControl4.Size = new System.Drawing.Size(0, 501);
			// 
			// dockManager
			// 
			this.dockManager.Controller = this.barAndDockingController;
			this.dockManager.DockingOptions.FloatOnDblClick = false;
			this.dockManager.Form = this;
			this.dockManager.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanelLogViewer});
			this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanelExplorer});
			this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar"});
			// 
			// dockPanelLogViewer
			// 
			this.dockPanelLogViewer.Controls.Add(this.dockPanel1_Container);
			this.dockPanelLogViewer.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
			this.dockPanelLogViewer.ID = new System.Guid("f1d0d4e8-0e6c-470c-8949-9a9666f7d6f0");
			this.dockPanelLogViewer.Location = new System.Drawing.Point(181, 426);
			this.dockPanelLogViewer.Name = "dockPanelLogViewer";
			this.dockPanelLogViewer.Options.AllowDockFill = false;
			this.dockPanelLogViewer.Options.AllowDockLeft = false;
			this.dockPanelLogViewer.Options.AllowDockRight = false;
			this.dockPanelLogViewer.Options.AllowDockTop = false;
			this.dockPanelLogViewer.Options.AllowFloating = false;
			this.dockPanelLogViewer.Options.FloatOnDblClick = false;
			this.dockPanelLogViewer.Options.ShowAutoHideButton = false;
			this.dockPanelLogViewer.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
			this.dockPanelLogViewer.SavedIndex = 1;
			this.dockPanelLogViewer.Size = new System.Drawing.Size(609, 120);
			this.dockPanelLogViewer.TabText = "Log";
			this.dockPanelLogViewer.Text = "Log Viewer";
			this.dockPanelLogViewer.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
			this.dockPanelLogViewer.Paint += new System.Windows.Forms.PaintEventHandler(this.dockPanelLogViewer_Paint);
			// 
			// dockPanel1_Container
			// 
			this.dockPanel1_Container.Controls.Add(this.listLog);
			this.dockPanel1_Container.Location = new System.Drawing.Point(3, 25);
			this.dockPanel1_Container.Name = "dockPanel1_Container";
			this.dockPanel1_Container.Size = new System.Drawing.Size(603, 92);
			this.dockPanel1_Container.TabIndex = 0;
			// 
			// listLog
			// 
			this.listLog.BackColor = System.Drawing.Color.White;
			this.listLog.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTimeStamp,
            this.colType,
            this.colCategory,
            this.colMessage});
			this.listLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listLog.ForeColor = System.Drawing.Color.Black;
			this.listLog.FullRowSelect = true;
			this.listLog.GridLines = true;
			this.listLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listLog.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
			this.listLog.Location = new System.Drawing.Point(0, 0);
			this.listLog.Name = "listLog";
			this.barManager.SetPopupContextMenu(this.listLog, this.logViewerPopupMenu);
			this.listLog.Size = new System.Drawing.Size(603, 92);
			this.listLog.TabIndex = 47;
			this.listLog.UseCompatibleStateImageBehavior = false;
			this.listLog.View = System.Windows.Forms.View.Details;
			// 
			// colTimeStamp
			// 
			this.colTimeStamp.Text = "Time";
			this.colTimeStamp.Width = 72;
			// 
			// colType
			// 
			this.colType.Text = "Type";
			this.colType.Width = 52;
			// 
			// colCategory
			// 
			this.colCategory.Text = "Category";
			this.colCategory.Width = 168;
			// 
			// colMessage
			// 
			this.colMessage.Text = "Message";
			this.colMessage.Width = 564;
			// 
			// dockPanelExplorer
			// 
			this.dockPanelExplorer.Controls.Add(this.dockPanel2_Container);
			this.dockPanelExplorer.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
			this.dockPanelExplorer.ID = new System.Guid("00688fb4-d034-4671-8120-22425013f123");
			this.dockPanelExplorer.Location = new System.Drawing.Point(0, 49);
			this.dockPanelExplorer.Name = "dockPanelExplorer";
			this.dockPanelExplorer.Options.AllowDockBottom = false;
			this.dockPanelExplorer.Options.AllowDockFill = false;
			this.dockPanelExplorer.Options.AllowDockRight = false;
			this.dockPanelExplorer.Options.AllowDockTop = false;
			this.dockPanelExplorer.Options.AllowFloating = false;
			this.dockPanelExplorer.Options.FloatOnDblClick = false;
			this.dockPanelExplorer.Options.ShowCloseButton = false;
			this.dockPanelExplorer.Size = new System.Drawing.Size(101, 501);
			this.dockPanelExplorer.TabText = "Navigation";
			this.dockPanelExplorer.Text = "Navigation";
			this.dockPanelExplorer.Paint += new System.Windows.Forms.PaintEventHandler(this.dockPanelExplorer_Paint);
			// 
			// dockPanel2_Container
			// 
			this.dockPanel2_Container.Controls.Add(this.nbExplorer);
			this.dockPanel2_Container.Location = new System.Drawing.Point(3, 25);
			this.dockPanel2_Container.Name = "dockPanel2_Container";
			this.dockPanel2_Container.Size = new System.Drawing.Size(95, 473);
			this.dockPanel2_Container.TabIndex = 0;
			// 
			// nbExplorer
			// 
			this.nbExplorer.ActiveGroup = this.navBarGroup1;
			this.nbExplorer.Appearance.Background.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(239)))), ((int)(((byte)(233)))));
			this.nbExplorer.Appearance.Background.Options.UseBackColor = true;
			this.nbExplorer.Appearance.Button.Options.UseImage = true;
			this.nbExplorer.Appearance.GroupBackground.BackColor = System.Drawing.Color.White;
			this.nbExplorer.Appearance.GroupBackground.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
			this.nbExplorer.Appearance.GroupBackground.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(227)))), ((int)(((byte)(214)))));
			this.nbExplorer.Appearance.GroupBackground.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.nbExplorer.Appearance.GroupBackground.Options.UseBackColor = true;
			this.nbExplorer.Appearance.GroupBackground.Options.UseBorderColor = true;
			this.nbExplorer.Appearance.GroupHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(239)))), ((int)(((byte)(233)))));
			this.nbExplorer.Appearance.GroupHeader.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(239)))), ((int)(((byte)(233)))));
			this.nbExplorer.Appearance.GroupHeader.ForeColor = System.Drawing.Color.Black;
			this.nbExplorer.Appearance.GroupHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.nbExplorer.Appearance.GroupHeader.Options.UseBackColor = true;
			this.nbExplorer.Appearance.GroupHeader.Options.UseFont = true;
			this.nbExplorer.Appearance.GroupHeader.Options.UseForeColor = true;
			this.nbExplorer.Appearance.GroupHeaderHotTracked.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(221)))));
			this.nbExplorer.Appearance.GroupHeaderHotTracked.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.nbExplorer.Appearance.GroupHeaderHotTracked.ForeColor = System.Drawing.Color.Black;
			this.nbExplorer.Appearance.GroupHeaderHotTracked.Options.UseBackColor = true;
			this.nbExplorer.Appearance.GroupHeaderHotTracked.Options.UseFont = true;
			this.nbExplorer.Appearance.GroupHeaderHotTracked.Options.UseForeColor = true;
			this.nbExplorer.Appearance.GroupHeaderPressed.ForeColor = System.Drawing.Color.Black;
			this.nbExplorer.Appearance.GroupHeaderPressed.Options.UseForeColor = true;
			this.nbExplorer.Appearance.Item.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.nbExplorer.Appearance.Item.Options.UseForeColor = true;
			this.nbExplorer.Appearance.ItemHotTracked.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
			this.nbExplorer.Appearance.ItemHotTracked.ForeColor = System.Drawing.Color.Blue;
			this.nbExplorer.Appearance.ItemHotTracked.Options.UseFont = true;
			this.nbExplorer.Appearance.ItemHotTracked.Options.UseForeColor = true;
			this.nbExplorer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(221)))));
			this.nbExplorer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.nbExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nbExplorer.ExplorerBarGroupInterval = 2;
			this.nbExplorer.ExplorerBarGroupOuterIndent = 2;
			this.nbExplorer.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1});
			this.nbExplorer.HotTrackedGroupCursor = System.Windows.Forms.Cursors.Hand;
			this.nbExplorer.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItem1,
            this.navBarItem2});
			this.nbExplorer.LinkInterval = 16;
			this.nbExplorer.Location = new System.Drawing.Point(0, 0);
			this.nbExplorer.Name = "nbExplorer";
			this.nbExplorer.Size = new System.Drawing.Size(95, 473);
			this.nbExplorer.TabIndex = 0;
			this.nbExplorer.View = new DevExpress.XtraNavBar.ViewInfo.ExplorerBarViewInfoRegistrator();
			this.nbExplorer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.nbExplorer_MouseClick);
			this.nbExplorer.CustomDrawGroupCaption += new DevExpress.XtraNavBar.ViewInfo.CustomDrawNavBarElementEventHandler(this.nbExplorer_CustomDrawGroupCaption);
			// 
			// navBarGroup1
			// 
			this.navBarGroup1.Caption = "Group";
			this.navBarGroup1.Expanded = true;
			this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
			this.navBarGroup1.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem2)});
			this.navBarGroup1.Name = "navBarGroup1";
			// 
			// navBarItem1
			// 
			this.navBarItem1.Caption = "Item 1";
			this.navBarItem1.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItem1.LargeImage")));
			this.navBarItem1.Name = "navBarItem1";
			this.navBarItem1.SmallImageIndex = 0;
			// 
			// navBarItem2
			// 
			this.navBarItem2.Caption = "Item 2";
			this.navBarItem2.LargeImage = ((System.Drawing.Image)(resources.GetObject("navBarItem2.LargeImage")));
			this.navBarItem2.Name = "navBarItem2";
			this.navBarItem2.SmallImageIndex = 0;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "PluginItem_00.ico");
			this.imageList.Images.SetKeyName(1, "Server_01.ico");
			// 
			// barItemCopyAllRows
			// 
			this.barItemCopyAllRows.Caption = "Copy All Rows";
			this.barItemCopyAllRows.CategoryGuid = new System.Guid("dc9e6f06-4aa5-4d12-9813-28815c36c160");
			this.barItemCopyAllRows.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemCopyAllRows.Glyph")));
			this.barItemCopyAllRows.Id = 25;
			this.barItemCopyAllRows.ImageIndex = 0;
			this.barItemCopyAllRows.Name = "barItemCopyAllRows";
			this.barItemCopyAllRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyAllRows_ItemClick);
			// 
			// barItemClear
			// 
			this.barItemClear.Caption = "Clear";
			this.barItemClear.CategoryGuid = new System.Guid("dc9e6f06-4aa5-4d12-9813-28815c36c160");
			this.barItemClear.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemClear.Glyph")));
			this.barItemClear.Id = 26;
			this.barItemClear.ImageIndex = 1;
			this.barItemClear.Name = "barItemClear";
			this.barItemClear.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemClear_ItemClick);
			// 
			// barItemCopySelectedRows
			// 
			this.barItemCopySelectedRows.Caption = "Copy Selected Rows";
			this.barItemCopySelectedRows.CategoryGuid = new System.Guid("dc9e6f06-4aa5-4d12-9813-28815c36c160");
			this.barItemCopySelectedRows.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemCopySelectedRows.Glyph")));
			this.barItemCopySelectedRows.Id = 27;
			this.barItemCopySelectedRows.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
			this.barItemCopySelectedRows.Name = "barItemCopySelectedRows";
			this.barItemCopySelectedRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedRows_ItemClick);
			// 
			// barItemHelpMenu
			// 
			this.barItemHelpMenu.Caption = "Help ";
			this.barItemHelpMenu.CategoryGuid = new System.Guid("c1b308de-714b-4d6c-b040-8c1e6a45d7f3");
			this.barItemHelpMenu.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemHelpMenu.Glyph")));
			this.barItemHelpMenu.Id = 29;
			this.barItemHelpMenu.Name = "barItemHelpMenu";
			this.barItemHelpMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// barItemSaveToFavorites
			// 
			this.barItemSaveToFavorites.Caption = "Save to Favorites";
			this.barItemSaveToFavorites.Id = 33;
			this.barItemSaveToFavorites.ImageIndex = 1;
			this.barItemSaveToFavorites.Name = "barItemSaveToFavorites";
			this.barItemSaveToFavorites.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSaveToFavorites_ItemClick);
			// 
			// barItemStartPage
			// 
			this.barItemStartPage.Caption = "Start Page ";
			this.barItemStartPage.CategoryGuid = new System.Guid("c1b308de-714b-4d6c-b040-8c1e6a45d7f3");
			this.barItemStartPage.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemStartPage.Glyph")));
			this.barItemStartPage.Id = 34;
			this.barItemStartPage.Name = "barItemStartPage";
			this.barItemStartPage.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemStartPage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStartPage_ItemClick);
			// 
			// logViewerPopupMenu
			// 
			this.logViewerPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopySelectedRows),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyAllRows),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemClear)});
			this.logViewerPopupMenu.Manager = this.barManager;
			this.logViewerPopupMenu.MenuAppearance.Menu.ForeColor = System.Drawing.Color.Black;
			this.logViewerPopupMenu.MenuAppearance.Menu.Options.UseForeColor = true;
			this.logViewerPopupMenu.MenuAppearance.MenuBar.ForeColor = System.Drawing.Color.Black;
			this.logViewerPopupMenu.MenuAppearance.MenuBar.Options.UseForeColor = true;
			this.logViewerPopupMenu.Name = "logViewerPopupMenu";
			// 
			// imageListLarge
			// 
			this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
			this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListLarge.Images.SetKeyName(0, "Tools32x32_00.ico");
			// 
			// navBarPopupMenu
			// 
			this.navBarPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSaveToFavorites)});
			this.navBarPopupMenu.Manager = this.barManager;
			this.navBarPopupMenu.Name = "navBarPopupMenu";
			// 
			// tabClientFormArea
			// 
			this.tabClientFormArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabClientFormArea.HeaderButtons = ((DevExpress.XtraTab.TabButtons)((((DevExpress.XtraTab.TabButtons.Prev | DevExpress.XtraTab.TabButtons.Next) | DevExpress.XtraTab.TabButtons.Close) | DevExpress.XtraTab.TabButtons.Default)));
			this.tabClientFormArea.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
			this.tabClientFormArea.Location = new System.Drawing.Point(101, 49);
			this.tabClientFormArea.Name = "tabClientFormArea";
			this.tabClientFormArea.SelectedTabPage = this.xtraTabPage1;
			this.tabClientFormArea.Size = new System.Drawing.Size(689, 501);
			this.tabClientFormArea.TabIndex = 0;
			this.tabClientFormArea.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1});
			this.tabClientFormArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabClientFormArea_MouseUp);
			this.tabClientFormArea.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabClientFormArea_SelectedPageChanged);
			this.tabClientFormArea.CloseButtonClick += new System.EventHandler(this.tabClientFormArea_CloseButtonClick);
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(689, 481);
			this.xtraTabPage1.Text = "Test Tab";
			// 
			// timerProgress
			// 
			this.timerProgress.SynchronizingObject = this;
			this.timerProgress.Elapsed += new System.Timers.ElapsedEventHandler(this.timerProgress_Elapsed);
			// 
			// appHostAdapter
			// 
			this.appHostAdapter.EmbeddedProgressBar.AutoUpdating += new QualaLin.Visual.Core.AutoUpdateProgressBarEventHandler(this.appHostAdapter_EmbeddedProgressBar_ProgressBarAutoUpdate);
			this.appHostAdapter.EmbeddedProgressBar.Hiding += new System.EventHandler(this.appHostAdapter_EmbeddedProgressBar_ProgressBarHide);
			this.appHostAdapter.EmbeddedProgressBar.Showing += new QualaLin.Visual.Core.ShowProgressBarEventHandler(this.appHostAdapter_EmbeddedProgressBar_ProgressBarShow);
			this.appHostAdapter.EmbeddedProgressBar.Updating += new QualaLin.Visual.Core.UpdateProgressBarEventHandler(this.appHostAdapter_EmbeddedProgressBar_ProgressBarUpdate);
			this.appHostAdapter.FloatingProgressBar.AutoUpdating += new QualaLin.Visual.Core.AutoUpdateProgressBarEventHandler(this.appHostAdapter_FloatingProgressBar_ProgressBarAutoUpdate);
			this.appHostAdapter.FloatingProgressBar.Hiding += new System.EventHandler(this.appHostAdapter_FloatingProgressBar_ProgressBarHide);
			this.appHostAdapter.FloatingProgressBar.Showing += new QualaLin.Visual.Core.ShowProgressBarEventHandler(this.appHostAdapter_FloatingProgressBar_ProgressBarShow);
			this.appHostAdapter.FloatingProgressBar.Updating += new QualaLin.Visual.Core.UpdateProgressBarEventHandler(this.appHostAdapter_FloatingProgressBar_ProgressBarUpdate);
			this.appHostAdapter.LogViewer.LogViewerAdd += new QualaLin.Visual.Core.AddMessageLogViewerEventHandler(this.appHostAdapter_LogViewer_LogViewerAdd);
			this.appHostAdapter.LogViewer.LogViewerAddRange += new QualaLin.Visual.Core.AddMessageCollectionLogViewerEventHandler(this.appHostAdapter_LogViewer_LogViewerAddRange);
			this.appHostAdapter.LogViewer.LogViewerClear += new System.EventHandler(this.appHostAdapter_LogViewer_LogViewerClear);
			this.appHostAdapter.LogViewer.LogViewerHide += new System.EventHandler(this.appHostAdapter_LogViewer_LogViewerHide);
			this.appHostAdapter.LogViewer.LogViewerShow += new QualaLin.Visual.Core.ShowLogViewerEventHandler(this.appHostAdapter_LogViewer_LogViewerShow);
			this.appHostAdapter.PluginLoading += new QualaLin.Visual.Core.PluginLoadingEventHandler(this.appHostAdapter_PluginLoading);
			this.appHostAdapter.EnabledChanged += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.appHostAdapter_EnabledChanged);
			this.appHostAdapter.StatusBarUpdate += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.appHostAdapter_StatusBarUpdate);
			this.appHostAdapter.ApplicationCloseRequest += new QualaLin.Visual.Core.ApplicationCloseRequestEventHandler(this.appHostAdapter_ApplicationCloseRequest);
			this.appHostAdapter.StatusBarClear += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.appHostAdapter_StatusBarClear);
			this.appHostAdapter.HostControlAcquire += new QualaLin.Visual.Core.AcquireHostControlEventHandler(this.appHostAdapter_HostControlAcquire);
			this.appHostAdapter.HostControlRelease += new QualaLin.Visual.Core.PluginItemEventHandler(this.appHostAdapter_HostControlRelease);
			this.appHostAdapter.PluginItemClose += new QualaLin.Visual.Core.PluginItemEventHandler(this.appHostAdapter_PluginItemClose);
			this.appHostAdapter.PluginItemSelected += new QualaLin.Visual.Core.PluginItemEventHandler(this.appHostAdapter_PluginItemSelected);
			this.appHostAdapter.StatusBarTitleUpdate += new QualaLin.Visual.Core.StatusBarTitleEventHandler(this.appHostAdapter_StatusBarTitleUpdate);
			// 
			// FrmMain
			// 
			this.ClientSize = new System.Drawing.Size(790, 569);
			this.Controls.Add(this.tabClientFormArea);
			this.Controls.Add(this.dockPanelExplorer);
			this.Controls.Add(this.barDockControl3);
			this.Controls.Add(this.barDockControl4);
			this.Controls.Add(this.barDockControl2);
			this.Controls.Add(this.barDockControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(640, 480);
			this.Name = "FrmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "QualaLin";
			this.Shown += new System.EventHandler(this.FrmMain_Shown);
			this.Activated += new System.EventHandler(this.FrmMain_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyUp);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
			this.dockPanelLogViewer.ResumeLayout(false);
			this.dockPanel1_Container.ResumeLayout(false);
			this.dockPanelExplorer.ResumeLayout(false);
			this.dockPanel2_Container.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nbExplorer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.logViewerPopupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.navBarPopupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabClientFormArea)).EndInit();
			this.tabClientFormArea.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timerProgress)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			using (new DebugScopeIndenter())
			{
				// components owns the container-created parts, such as the bar manager, popup
				// menus, image lists and host adapter, and disposing it releases them together.
				if (disposing && components != null)
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}
		}		

		//Entry point to the application.
		[STAThread]
		public static void Main()
		{
			try
			{
				// Must finish before Application.Run, because it assigns _applicationContext.
				InitializeApplication();
				// Blocks until the context ends the message loop.
				Application.Run(_applicationContext);
			}
			finally
			{
				// Runs even when startup or the message loop throws, so the mutex is always
				// released and closed.
				CleanupApplication();
			}
		}

		/// <summary>
		/// Main Application Host Constructor 
		/// </summary>
		public FrmMain()
		{
			// Times the whole startup. The elapsed time goes into either the success or the
			// failure log entry.
			Stopwatch watch = Stopwatch.StartNew();
			AppController.Log.Write("Application Starting", new string[] {"ApplicationStartup", "Starting"});
			try
			{
				InitializeComponent();
				// The host is registered with AppController before AppHost.Initialize and plugin
				// loading run.
				AppController.RegisterCloseApplicationInterface(AppHost);
				AppHost.Initialize(this, null);

					// Loads plugins and builds the navigation bar and tab area from them.
					this.Initialize();

				// Converts milliseconds to seconds for the log. For example, 2500 ms becomes 2.5,
				// printed as "2.50 sec".
				LogSystemInformation(watch.ElapsedMilliseconds / 1000.0);
			}
			catch (Exception ex)
			{
				//Quit during startup

				AppController.MessageBox.ShowAndLogExceptionWithCallstack(Utils.TransformException(ex));
				// Logs the same elapsed-time tag format as a successful start, so both outcomes
				// can be compared.
				AppController.Log.WriteError("Application Failed to Start", new string[] { "ApplicationStartup", "ErrorStarting", String.Format("{0:#0.00} sec", watch.ElapsedMilliseconds / 1000.0) });
				// The flag makes CloseApplication end the process at once instead of asking the
				// plugins.
				_isForcedShutDown = true;
				// Because _isForcedShutDown is now true, this reaches Environment.Exit(-1) and the
				// constructor does not return normally.
				CloseApplication(CloseReason.ApplicationExitCall);
			}
		}

		/// <summary>
		/// Placeholder {0} is Environment.NewLine, so each fact goes on its own line of a single
		/// log entry. The tags carry the start time separately.
		/// </summary>
		private void LogSystemInformation(double aElapsedTimeSeconds)
		{
			// Memory figures are divided by 1024 to report kilobytes. For example, 8,589,934,592
			// bytes is reported as 8,388,608 Kb.
			AppController.Log.Write(String.Format("Application Started in {1:#0.00} sec{0}System Uptime: {2} days {3} hours and {4} minutes{0}OS Verison: {5}{0}CLR Verison: {6}{0}Total Physical Memory: {7:N0} Kb{0}Free Physical Memory: {8:N0} Kb{0}Application Physical Memory: {9:N0} Kb{0}Application Managed Memory: {10:N0} Kb{0}Computer Model: {11}{0}",
				Environment.NewLine,
				aElapsedTimeSeconds,
				AppController.SystemInformation.SystemUptime.Days,
				AppController.SystemInformation.SystemUptime.Hours,
				AppController.SystemInformation.SystemUptime.Minutes,
				AppController.SystemInformation.OsVersion.VersionString,
				AppController.SystemInformation.ClrVersion,
				AppController.SystemInformation.TotalPhysicalMemory / 1024,
				AppController.SystemInformation.FreePhysicalMemory / 1024,
				AppController.SystemInformation.ApplicationPhysicalMemory / 1024,
				AppController.SystemInformation.ApplicationManagedMemory / 1024,
				AppController.SystemInformation.ComputerModel),
				new string[] { "ApplicationStartup", "Started", String.Format("{0:00.00} sec", aElapsedTimeSeconds) });
		}

		/// <summary>
		/// Create the applicaiton context, e.g. show the splash screen, or show the main app form.
		/// </summary>
		private static void InitializeApplication()
		{
			// Registers the skin assembly before any form is created, because the designer code
			// selects a skin by name on barAndDockingController.
			DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.QualaLin).Assembly);
			
			// The database is copied and backed up before AppController is initialized.
			A.Components.PortfolioPerformanceCalculator.DatabaseBackup.CopyFromOriginalToDataFolderIfNecessaryAndBackup();
			
			// Supplies concrete types for settings, log, security, remoting, task scheduling,
			// exception handling and message boxes. Everything below reads AppController, so this
			// must run after the database step and before any form exists.
			AppController.Initialize(typeof(AppSettingsXml), typeof(AppSettingsXml), 
				typeof(LogSqlClient), typeof(SecurityPowerUserAll), typeof(RemotingServiceTcpChannelSqlServerRegistration), 
				typeof(TaskSchedulerSqlClient), typeof(WinFormsExceptionHandler), typeof(DevExpressMessageBox), typeof(DevExpressMessageBoxThreadSafe));

			// The thread is named only if it has no name yet, because a thread's name can be set
			// only once.
			if (Thread.CurrentThread.Name == null) Thread.CurrentThread.Name = "Main UI Thread";

			// Must run before the first window is created to take effect.
			Application.EnableVisualStyles();

			// The result is kept in _isMutexObtained, which CleanupApplication uses later.
			ObtainApplicationMutex();
			// With a splash screen, the context receives the splash form and the FrmMain type
			// instead of an instance. Otherwise FrmMain is built here, before _applicationContext
			// is assigned.
			if (AppController.ActiveApplication.IsShowSplashScreen)
				_applicationContext = new QualaLinApplicationContext(new FrmSplashScreen(AppController.ActiveApplication.SplashScreenImage), typeof(FrmMain));
			else
				_applicationContext = new QualaLinApplicationContext(new FrmMain());
		}

		/// <summary>
		/// Names the mutex after the executable so that every instance started from the same
		/// program asks for the same name.
		/// </summary>
		private static void ObtainApplicationMutex()
		{
			//Form a mutex from the name of the executable
			string appName = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
			// The mutex is created with initial ownership, named after the lower-cased executable
			// name so that the file name's casing does not matter. _isMutexObtained is false when
			// another process already holds that name.
			_mutexWhenApplicationRunning = new Mutex(true, appName.ToLower(), out _isMutexObtained);
		}

		/// <summary>
		/// ReleaseMutex is only valid for the owning thread, so it is called only when ownership
		/// was obtained. Close runs in either case to free the handle.
		/// </summary>
		private static void CleanupApplication()
		{
			//Release the mutex when the application has finished running.
			if (_isMutexObtained)
				_mutexWhenApplicationRunning.ReleaseMutex();

			//Free resources locked by mutex.
			if (_mutexWhenApplicationRunning != null)
				_mutexWhenApplicationRunning.Close();
		}

		/// <summary>
		/// Gives the rest of the form an interface view of appHostAdapter.
		/// </summary>
		private IAppHost AppHost
		{
			get
			{
				return appHostAdapter;
			}
		}

		/// <summary>
		/// Common close path for the Exit menu item (not forced, code 0) and for host close
		/// requests. Close raises FormClosing, which runs CloseApplication.
		/// </summary>
		private void CloseForm(bool aIsForcedShutDown, int aExitCode)
		{
			_isForcedShutDown = aIsForcedShutDown;
			// The exit code is set before Close so that FormClosing and the logout entry see it.
			Environment.ExitCode = aExitCode;
			Close();			
		}

		/// <summary>
		/// Runs from InitializeTaskServices at first show and after each login, so appearance
		/// follows the active application's settings.
		/// </summary>
		private void SetupVisualAppearance()
		{
			// Form background comes from the shared appearance colors, the same source as the
			// modal hosts and the static pens.
			BackColor = AppController.Appearance.Colors.ApplicationBackGround;
			// This leaves the initial full-screen state set by the field initializer and restores
			// the remembered dock panels.
			IsFullScreenMode = false;
			// The window title and icon come from the active application. A null icon keeps the
			// current one.
			Text = AppController.ActiveApplication.Description;
			if (AppController.ActiveApplication.Icon != null) Icon = AppController.ActiveApplication.Icon;
			QualaLinSupport.ApplyAppearanceSettings(barAndDockingController);
		}

		/// <summary>
		/// Switches between the normal layout and one where only full-screen plugin panels are
		/// shown. GetFullScreenHostControl and HostControlRelease set it.
		/// </summary>
		private bool IsFullScreenMode
		{
			get
			{
				return _isFullScreenMode;
			}
			set
			{
				using (new DebugScopeIndenter())
				{
					// An unchanged value returns early. Running the enter branch twice would
					// overwrite the remembered panel states with Hidden.
					if (_isFullScreenMode == value)
						return;

					_isFullScreenMode = value;
					// Layout is suspended while several visibilities change, and the finally block
					// resumes it.
					SuspendLayout();
					try
					{
						// Full-screen mode hides the tab area, menu and status bar. It also
						// remembers and hides both dock panels so that they can be restored
						// exactly on exit.
						tabClientFormArea.Visible = tbMenu.Visible = tbStatusBar.Visible = !_isFullScreenMode;
						if (_isFullScreenMode)
						{//remember previous state
							// Only the fully Visible state counts as shown, so an auto-hidden
							// panel is remembered as not visible.
							_isExplorerVisible = dockPanelExplorer.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible;												 
							_isLogVisible = dockPanelLogViewer.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible;
							// Both panels are hidden in one assignment after their states have
							// been recorded.
							dockPanelExplorer.Visibility = dockPanelLogViewer.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
						}
						else//restore previous state
						{
							try
							{
								// Batches the dock and nav bar redraws caused by restoring both
								// panels.
								barAndDockingController.BeginUpdate();
								nbExplorer.BeginUpdate();
								SetDockPanelVisibility(dockPanelExplorer, _isExplorerVisible);
								SetDockPanelVisibility(dockPanelLogViewer, _isLogVisible);
							}
							finally
							{
								nbExplorer.EndUpdate();
								barAndDockingController.EndUpdate();
							}
						}
					}
					finally
					{
						// Resumes with an immediate layout so that the restored panels take their
						// space at once.
						ResumeLayout(true);
						// While in full-screen mode the host reports that the application cannot
						// be closed.
						AppHost.CanCloseApplication = !_isFullScreenMode;
					}
				}
			}
		}

		/// <summary>
		/// Shared by the View menu toggles and by leaving full-screen mode.
		/// </summary>
		private void SetDockPanelVisibility(DockPanel aDockPanel, bool aMakePanelVisible)
		{
			// An auto-hidden panel counts as not shown, so asking for visibility docks it fully.
			// Panels already in the requested state are left alone.
			if ((aDockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden || aDockPanel.Visibility == DockVisibility.AutoHide) && aMakePanelVisible)
				aDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
			else
				if (aDockPanel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible && !aMakePanelVisible)
					aDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
		}

		/// <summary>
		/// Clears the status caption through the host rather than directly, for example after a
		/// plugin item is selected.
		/// </summary>
		private void UpdateStatusBarInfo()
		{
			AppHost.ClearStatusBar();
		}

		
		/// <summary>
		/// Rebuilds the navigation bar from scratch each time, so it is safe to call again after a
		/// new login.
		/// </summary>
		private void PopulateExplorer(IAppHost aAppHost)
		{
			// Redraws are deferred until EndUpdate in the finally block.
			nbExplorer.BeginUpdate();
			try
			{
				// Links are cleared from each group before the groups and items themselves are
				// removed.
				foreach (NavBarGroup navBarGroup in nbExplorer.Groups)
				{
					navBarGroup.ItemLinks.Clear();
				}
				nbExplorer.Groups.Clear();
				nbExplorer.Items.Clear();
				// Plugins and their groups are walked in the order the host lists them, which sets
				// the order of the nav bar groups.
				foreach (IPlugin iPluginItem in aAppHost.Plugins)
				{
					foreach (PluginGroup pluginGroup in iPluginItem.PluginGroups)
					{
						NavBarGroup navBarGroup;
						// Groups are looked up by caption, so plugins that share a group caption
						// add their items to one nav bar group.
						navBarGroup = nbExplorer.Groups[pluginGroup.Caption];
						// A null lookup means this caption has not been seen yet, so a new group
						// is created with the caption as its Name.
						if (navBarGroup == null)
						{
							navBarGroup = new NavBarGroup();
							navBarGroup.GroupStyle = NavBarGroupStyle.SmallIconsText;
							navBarGroup.Expanded = true;
							navBarGroup.Caption = pluginGroup.Caption;
							navBarGroup.Hint = pluginGroup.Description;
							navBarGroup.Name = pluginGroup.Caption;
							// New groups start hidden. Their final visibility is set after their
							// items have been added.
							navBarGroup.Visible = false;
							// Groups without a 16x16 icon show no small image.
							if (pluginGroup.Icon16x16 != null) navBarGroup.SmallImage = pluginGroup.Icon16x16.ToBitmap();
							nbExplorer.Groups.Add(navBarGroup);
						}
						// Each item gets its own NavBarItem, and a link is added to the group
						// found or created above.
						foreach (PluginItem pluginItemIterator in iPluginItem.GetPluginItemsForGroup(pluginGroup, true))
						{
							NavBarItem navBarItem = new NavBarItem();
							navBarItem.Caption = pluginItemIterator.Caption;
							// DeveloperAll users also see the pluggable class type in the hint.
							navBarItem.Hint = AppController.Security.UserSecurityAttribute == SecurityAttributeEnum.DeveloperAll ? String.Format("{0} ({1})",pluginItemIterator.Description, pluginItemIterator.PluggableClassType) : pluginItemIterator.Description;
							// navBarItem_LinkClicked and Save to Favorites read the PluginItem
							// back from this Tag.
							navBarItem.Tag = pluginItemIterator;
							// Items without their own 32x32 icon use the first image of
							// imageListLarge.
							navBarItem.LargeImage = pluginItemIterator.Icon32x32 == null ? imageListLarge.Images[0] : pluginItemIterator.Icon32x32.ToBitmap();
							// The handler is attached per item. Rebuilding creates new items, so
							// the cleared items keep none of the new wiring.
							navBarItem.LinkClicked += new NavBarLinkEventHandler(navBarItem_LinkClicked);
							nbExplorer.Items.Add(navBarItem);
							// Adding the link is what makes the item show under its group.
							navBarGroup.ItemLinks.Add(navBarItem);
						}
						// Users with DeveloperAll see every group. Everyone else sees a group only
						// if it has items and either an earlier plugin already made it visible or
						// this plugin's group is marked visible.
						navBarGroup.Visible =
							AppController.Security.UserSecurityAttribute == SecurityAttributeEnum.DeveloperAll ||
							navBarGroup.ItemLinks.Count > 0 && (navBarGroup.Visible || pluginGroup.Visible);
					}
				}
			}
			finally
			{
				nbExplorer.EndUpdate();
			}
		}

		/// <summary>
		/// Shared by the constructor and by Login after a user switch.
		/// </summary>
		private void Initialize()
		{
			// Plugins are loaded first, because PopulateExplorer reads AppHost.Plugins.
			AppHost.LoadPlugins();

			AppController.Log.Write("User logged in", new string[] { "Login/Logout", "Login" });

			SuspendLayout();
			try
			{
				// Clears the sample row added by the designer.
				listLog.Items.Clear();
				// Clears the status caption before the explorer and tabs are rebuilt.
				UpdateStatusBarInfo();
				PopulateExplorer(AppHost);
				// Runs last and empties the tab area.
				InitializeTabControl();
			}
			finally
			{
				ResumeLayout(false);
			}
		}

		private void InitializeTabControl()
		{
			// Removes the designer's placeholder tab.
			tabClientFormArea.TabPages.Clear();
		}

		/// <summary>
		/// Linear scan comparing each tab's Tag to the item by reference. Returns null when no tab
		/// is open for the item.
		/// </summary>
		private XtraTabPage FindTabControlPageForPluginItem(PluginItem aPluginItem)
		{
			using (new DebugScopeIndenter())
			{
				foreach (XtraTabPage tabPage in tabClientFormArea.TabPages)
				{
					if (tabPage.Tag == aPluginItem)
					{
						return tabPage;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// Returns the tab that hosts a non-modal item, creating one when needed. The returned page
		/// starts empty, and the plugin adds its own control.
		/// </summary>
		private XtraTabPage GetNonModalHostControl(PluginItem aPluginItem)
		{
			using (new DebugScopeIndenter())
			{			
				// An existing tab for the same item is reused and selected rather than opened
				// twice.
				XtraTabPage hostControl = FindTabControlPageForPluginItem(aPluginItem);
				if (hostControl == null)
				{
					hostControl = new XtraTabPage();
					// A single '&' would turn the next letter into a mnemonic, so each one is
					// doubled to show it literally.
					hostControl.Text = aPluginItem.Caption.Replace("&", "&&");					
					// The tooltip follows the same DeveloperAll rule as the nav bar hint.
					hostControl.Tooltip = AppController.Security.UserSecurityAttribute == SecurityAttributeEnum.DeveloperAll ? aPluginItem.PluggableClassType : aPluginItem.Description;
					tabClientFormArea.TabPages.Add(hostControl);
				}
				// Selecting raises SelectedPageChanged. On a new, still empty page that handler
				// skips, because the page has no controls yet.
				tabClientFormArea.SelectedTabPage = hostControl;
				return hostControl;
			}
		}

		/// <summary>
		/// Builds a new form on every call. The category decides the size and border style, and
		/// nothing is cached.
		/// </summary>
		private Form GetModalFormHostControl(PluginItemCategory aPluginItemCategory, PluginItem aPluginItem)
		{
			using (new DebugScopeIndenter())
			{
				Form hostControl = new QualaLinForm();
				hostControl.AutoScaleMode = AutoScaleMode.None;
				hostControl.Icon = Icon;
				hostControl.BackColor = AppController.Appearance.Colors.ApplicationBackGround;
				// Only non-managed modal hosts can be resized and maximized. Full-screen modal
				// hosts open maximized.
				hostControl.MaximizeBox = aPluginItemCategory == PluginItemCategory.ModalFormResizable;
				// No minimize button and no taskbar entry, so the modal host behaves as a dialog
				// of this form.
				hostControl.MinimizeBox = false;
				hostControl.ShowInTaskbar = false;
				hostControl.StartPosition = FormStartPosition.CenterParent;
				hostControl.Text = AppController.ActiveApplication.Description;
				// Only ModalFormResizable gets a sizable border. The other two modal categories
				// use FixedSingle.
				hostControl.FormBorderStyle = (aPluginItemCategory == PluginItemCategory.ModalFormResizable ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle);
				hostControl.WindowState = aPluginItemCategory == PluginItemCategory.ModalFormFullScreen ? FormWindowState.Maximized : FormWindowState.Normal;
				// Activating a modal host also brings a visible floating progress window to the
				// front.
				hostControl.Activated += new EventHandler(FrmMain_Activated);
				return hostControl;
			}
		}

		/// <summary>
		/// Searches only the form's direct Controls, where GetFullScreenHostControl adds its
		/// panels. Returns null when no panel is tagged with the item.
		/// </summary>
		private Panel FindFullScreenPanelForPluginItem(PluginItem aPluginItem)
		{
			using (new DebugScopeIndenter())
			{
				foreach (Control control in Controls)
				{
					// Full-screen panels are found among the form's own controls by their Tag. The
					// cast assumes that only those panels carry a PluginItem tag.
					if (control.Tag == aPluginItem)
						return (Panel)control;
				}

				return null;
			}
		}

		/// <summary>
		/// Returns the panel that hosts a full-screen non-modal item, entering full-screen mode
		/// first when needed.
		/// </summary>
		private Control GetFullScreenHostControl(PluginItem aPluginItem)
		{
			using (new DebugScopeIndenter())
			{
				// Full-screen mode is entered only for the first full-screen non-modal item. Later
				// items reuse it.
				if (AppHost.ActivePluginItemCount(PluginItemCategory.NonModalFormFullScreen) == 0)
					IsFullScreenMode = true;

				Panel hostControl = FindFullScreenPanelForPluginItem(aPluginItem);
				if (hostControl == null)
				{
					hostControl = new Panel();
					// Added before it is sized and docked. Docking to Fill then keeps it at the
					// client size when the form is resized.
					Controls.Add(hostControl);
					hostControl.Location = new Point(0, 0);
					// The panel is sized to the client area before docking to fill, and
					// BringToFront places it above the tabs and dock panels.
					hostControl.Size = ClientSize;
					hostControl.Dock = DockStyle.Fill;
					hostControl.Visible = true;
				}
				hostControl.BringToFront();
				return hostControl;
			}
		}

		/// <summary>
		/// Switches the session to another user. Returns whether the login dialog produced a user.
		/// </summary>
		private bool Login()
		{	
						
			// A null result means no user was given, and nothing else happens.
			UserInfo userInfo = FrmLogin.Login(this);
			if (userInfo != null)
			{
				Cursor = Cursors.WaitCursor;
				try
				{
					// Runs before plugins are asked to unload, so the account exists even if the
					// switch is then declined.
					AppController.Security.CreateUserIfNotExist(userInfo);
					// Plugins must unload before the security context is reinitialized for the new
					// user. If unloading is declined, the previous session stays as it was.
					if (AppHost.UnloadPlugins(false))
					{	
						AppController.Log.Write("User logged out", new string[] { "Login/Logout", "Logout", "User logout."});
						// Reinitializes AppController under the new login name, then rebuilds
						// plugins, explorer and tabs through Initialize, and restarts the task
						// services.
						AppController.Reinitialize(userInfo.LoginName);
						Initialize();
						InitializeTaskServices();
					}
				}
				finally
				{
					Cursor = Cursors.Default;
				}
			}
			// The result reflects only whether the login dialog returned a user, not whether the
			// switch happened.
			return (userInfo != null);
		}	

		/// <summary>
		/// Returns true to let the form close and false to keep it open. Called from FormClosing
		/// and from a failed constructor.
		/// </summary>
		private bool CloseApplication(CloseReason aCloseReason)
		{
			using (new DebugScopeIndenter())
			{
				AppController.Log.Write("Application closing request. CloseReason =" + aCloseReason.ToString(), new string[] { "ClosingRequest", "ApplicationClosing", aCloseReason.ToString() });
				// A forced shutdown skips every check and ends the process with exit code -1.
				// Nothing after Environment.Exit runs.
				if (_isForcedShutDown)
				{
					LogUserLogout("Non-interactive forced shutdown", -1);
					Environment.Exit(-1);
					return true;//we will not be able to make it this far.
				}
				try
				{
					// Normal path. The result comes from the host's own close permission and from
					// unloading the plugins.
					return IsApplicationSafeToClose();
				}
				catch (Exception ex)
				{
					// When the close checks throw, the user chooses between ending the process
					// with exit code -2 and cancelling the close.
					AppController.Log.WriteException(ex);
					// Default button is Yes, which ends the process.
					QualaLinDialogResult result = AppController.MessageBox.Show
						(String.Format("An error occured while closing the application:{0}{1}{0}{0}Would you like to shut down anyway?", Environment.NewLine, ex), AppController.ActiveApplication.Name,
						QualaLinMessageBoxButtons.YesNo, QualaLinMessageBoxIcon.Error, QualaLinMessageBoxDefaultButton.Button1);

					if (result == QualaLinDialogResult.Yes)
					{
						LogUserLogout("Interactive forced shutdown", -2);
						Environment.Exit(-2);
						return true;//we will not be able to make it this far.
					}

					// No keeps the application running. FormClosing then cancels the close.
					return false;
				}				
			}
		}

		/// <summary>
		/// Checks whether the host allows closing, stops local tasks and unloads plugins, in that
		/// order.
		/// </summary>
		private bool IsApplicationSafeToClose()
		{
			// False while full-screen mode is on, as set by IsFullScreenMode, so the task manager
			// and plugins are left alone.
			bool result = AppHost.CanCloseApplication;
			if (result)
			{
				// The local task manager is stopped, and running tasks are terminated, before the
				// plugins are unloaded. A plugin that refuses to unload still leaves the task
				// manager stopped.
				ShutDownLocalTaskManagerSilently();
				result = AppHost.UnloadPlugins(false);
				// The logout is logged only after every plugin agreed to unload. It records the
				// exit code set earlier by CloseForm.
				if (result)
					LogUserLogout("Regular application shutdown", Environment.ExitCode);
			}

			return result;
		}

		/// <summary>
		/// Stops the local task manager and terminates running tasks, swallowing failures so that
		/// closing can go on.
		/// </summary>
		private void ShutDownLocalTaskManagerSilently()
		{
			// Stopping comes first, so the manager is halted before any remaining tasks are
			// terminated.
			AppController.Task.LocalTaskManager.Stop();
			if (AppController.Task.LocalTaskManager.IsExecutingTasks)
			{
				try
				{
					AppController.Task.LocalTaskManager.TerminateAllTasks();
				}
				catch (Exception ex)
				{
					// A failure to terminate is logged and does not stop the close.
					AppController.Log.WriteException(ex);
				}
			}
		}

		private void LogUserLogout(string aMessage, int aExitCode)
		{
			// For example, ("Regular application shutdown", 0) logs the tag "Regular application
			// shutdown. ExitCode=0".
			AppController.Log.Write("User logged out", new string[] { "Login/Logout", "Logout", aMessage + ". ExitCode=" + aExitCode.ToString() });
		}

		/// <summary>
		/// Closes the item hosted in the selected tab. Used by Ctrl+F4 and by the tab close button.
		/// Full-screen panels are not reached this way.
		/// </summary>
		private void CloseCurrentPluginItem()
		{
			using (new DebugScopeIndenter())
			{
				if (tabClientFormArea.SelectedTabPage == null ||
					tabClientFormArea.SelectedTabPage.Tag == null) return;

				// A selected tab without a Tag is not closed.
				AppHost.ClosePluginItem((PluginItem)tabClientFormArea.SelectedTabPage.Tag);
			}
		}

		/// <summary>
		/// Called at first show and after each successful login switch. It starts the task manager
		/// and then refreshes appearance and the start page.
		/// </summary>
		private void InitializeTaskServices()
		{
			AppController.Task.LocalTaskManager.Start();
			SetupVisualAppearance();
			ShowStartPage();
		}

		/// <summary>
		/// Runs once the form is first visible, so the start page opens over a fully built window.
		/// </summary>
		private void FrmMain_Shown(object sender, EventArgs e)
		{
			InitializeTaskServices();
		}

		/// <summary>
		/// Every close request, including Windows shutdown, is routed through CloseApplication with
		/// its reason.
		/// </summary>
		private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Returning false from CloseApplication keeps the form open.
			e.Cancel = !CloseApplication(e.CloseReason);
		}

		/// <summary>
		/// Also wired to each modal host form, so a floating progress window is never left behind a
		/// newly activated window.
		/// </summary>
		private void FrmMain_Activated(object sender, EventArgs e)
		{
			ActivateProgressBarIfVisible();
		}

		/// <summary>
		/// FrmProgressBar.Instance is the single floating progress window that the floating-bar
		/// handlers show and hide.
		/// </summary>
		private void ActivateProgressBarIfVisible()
		{
			if (FrmProgressBar.Instance.Visible)
				FrmProgressBar.Instance.Activate();
		}

		/// <summary>
		/// Ctrl+F4 closes the current plugin item.
		/// </summary>
		private void FrmMain_KeyUp(object sender, KeyEventArgs e)
		{
			// Ctrl+F4 closes the current plugin item. Alt+F4 is the shortcut on the Exit menu
			// item. KeyPreview lets the form see this key before the focused control.
			if (e.KeyCode == Keys.F4 && e.Modifiers == Keys.Control)
			{
				CloseCurrentPluginItem();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Reopens the help start page on request, using the same call as at startup.
		/// </summary>
		private void barItemStartPage_ItemClick(object sender, ItemClickEventArgs e)
		{
			ShowStartPage();
		}

		/// <summary>
		/// The help viewer is opened through AppHost with the active application's quick-start
		/// address.
		/// </summary>
		private void ShowStartPage()
		{
			QualaLinWebBrowser.ShowHelpViewer(AppHost, AppController.ActiveApplication.HelpQuickStartUri);
		}

		/// <summary>
		/// Relies on nbExplorer_MouseClick having stored the link before the popup menu appeared.
		/// </summary>
		private void barItemSaveToFavorites_ItemClick(object sender, ItemClickEventArgs e)
		{
			PucStartPage.SavePluginItemToFavorites((PluginItem)((NavBarItem)_linkToPersistToFavorites.Item).Tag);
		}

		/// <summary>
		/// Handles group toggling on left click, and the favorites popup on right click over an
		/// item link.
		/// </summary>
		private void nbExplorer_MouseClick(object sender, MouseEventArgs e)
		{
			// Hit testing uses the click position in nav bar coordinates. The popup below uses
			// screen coordinates from Control.MousePosition.
			NavBarHitInfo hi = nbExplorer.CalcHitInfo(e.Location);
			// The remembered link is reset on every click, so Save to Favorites applies only to
			// the link last right-clicked.
			_linkToPersistToFavorites = null;
			if (e.Button == MouseButtons.Left)
			{
				// A left click on a group caption toggles the group, except on the group's own
				// expand button, which already does that.
				if (hi.InGroupCaption && !hi.InGroupButton)
					hi.Group.Expanded = !hi.Group.Expanded;
			}
			else
				if (e.Button == MouseButtons.Right)
				{
					if (hi.InLink)
					{
						_linkToPersistToFavorites = hi.Link;
						navBarPopupMenu.ShowPopup(Control.MousePosition);
					}
				}
		}

		/// <summary>
		/// Opens the item whose link was clicked. The sender is the NavBarItem built by
		/// PopulateExplorer.
		/// </summary>
		private void navBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			using (new DebugScopeIndenter())
			{
				PluginItem pluginSettings = (PluginItem)((NavBarItem)sender).Tag;
				// Clicks are ignored while the host is disabled, for example under a floating
				// progress bar.
				if (AppHost.Enabled)
					AppHost.OpenPluginItem(pluginSettings, null);
			}
		}

		/// <summary>
		/// Exit asks for a normal close with exit code 0, so plugins may still refuse.
		/// </summary>
		private void miFileExit_ItemClick(object sender, ItemClickEventArgs e)
		{
			CloseForm(false, 0);
		}

		/// <summary>
		/// The result of Login is not used here.
		/// </summary>
		private void barItemLoginMenu_ItemClick(object sender, ItemClickEventArgs e)
		{
			Login();
		}

		/// <summary>
		/// The header close button always acts on the selected tab.
		/// </summary>
		private void tabClientFormArea_CloseButtonClick(object sender, EventArgs e)
		{
			using (new DebugScopeIndenter())
			{
				CloseCurrentPluginItem();
			}
		}

		/// <summary>
		/// Tells the host which item is now active, using the first control on the selected tab.
		/// </summary>
		private void tabClientFormArea_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			using (new DebugScopeIndenter())
			{
				if (tabClientFormArea.SelectedTabPage != null &&
					tabClientFormArea.SelectedTabPage.Controls.Count > 0)
					AppHost.SelectedPluginItem = ((IPluggable)tabClientFormArea.SelectedTabPage.Controls[0]).PluginItem;
			}
		}		

		/// <summary>
		/// Keeps the log panel in line with the menu check state. If the panel is already in that
		/// state, nothing changes.
		/// </summary>
		private void barItemShowLogMenu_DownChanged(object sender, ItemClickEventArgs e)
		{
			SetDockPanelVisibility(dockPanelLogViewer, barItemShowLogMenu.Down);
		}

		/// <summary>
		/// Same as the log toggle, for the navigation panel.
		/// </summary>
		private void barItemShowExplorerMenu_DownChanged(object sender, ItemClickEventArgs e)
		{
			SetDockPanelVisibility(dockPanelExplorer, barItemShowExplorerMenu.Down);
		}

		/// <summary>
		/// Before the View menu opens, the check marks are re-read from the panels, because panels
		/// can also be closed or hidden elsewhere.
		/// </summary>
		private void barItemViewMenu_Popup(object sender, EventArgs e)
		{
			barItemShowLogMenu.Down = dockPanelLogViewer.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible;
			barItemShowExplorerMenu.Down = dockPanelExplorer.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible;
		}

		/// <summary>
		/// A mouse release anywhere on the tab area puts focus back on the selected item's
		/// pluggable object.
		/// </summary>
		private void tabClientFormArea_MouseUp(object sender, MouseEventArgs e)
		{
			if (AppHost.SelectedPluginItem != null)
				AppHost.SelectedPluginItem.PluggableObject.Select();
		}

		#region IAppHost Events

		/// <summary>
		/// Plugin Loading Event
		/// </summary>
		private void appHostAdapter_PluginLoading(object aSender, PluginLoadingEventHandlerArgs aEventArgs)
		{
			// _applicationContext is still null while FrmMain is built inside the
			// QualaLinApplicationContext constructor call. In that case plugin file names are not
			// reported.
			if (_applicationContext != null) _applicationContext.UpdateStatus(aEventArgs.PluginFileName);
		}

		/// <summary>
		/// Status Bar Title Update
		/// </summary>
		private void appHostAdapter_StatusBarTitleUpdate(object aSender, StatusBarTitleEventHandlerArgs aEventArgs)
		{
			// Only status bar pane 0 exists. Any other index throws.
			if (aEventArgs.Index == 0)
				barItemStatusBarLeft.Caption = aEventArgs.Caption;
			else
				throw new ApplicationException("StatusBarTitleEventHandlerArgs.Index out of range.");
		}

		/// <summary>
		/// Status Bar Essages Clear Event
		/// </summary>
		private void appHostAdapter_StatusBarClear(object aSender)
		{
			// Empties the left status pane. Plugins can set it again through a title update with
			// index 0.
			barItemStatusBarLeft.Caption = String.Empty;
		}

		/// <summary>
		/// Status Bar Messages Update Event
		/// </summary>
		private void appHostAdapter_StatusBarUpdate(object aSender)
		{
			// Forwards to UpdateStatusBarInfo, which clears the status caption through the host.
			UpdateStatusBarInfo();
		}

		/// <summary>
		/// Active Host Control relevant event.
		/// </summary>
		private Control appHostAdapter_HostControlAcquire(object aSender, PluginItemEventHandlerArgs aEventArgs)
		{
			// Chooses the host control for an item from its category. The caller receives a tab
			// page, a new modal form or a full-screen panel.
			using (new DebugScopeIndenter())
			{
				switch (aEventArgs.PluginItem.Category)
				{
					case PluginItemCategory.NonModalForm:
						return GetNonModalHostControl(aEventArgs.PluginItem);
					case PluginItemCategory.ModalForm:
						// The three modal categories share one builder, and passing the category
						// lets it pick the border, maximize box and window state.
						return GetModalFormHostControl(aEventArgs.PluginItem.Category, aEventArgs.PluginItem);
					case PluginItemCategory.ModalFormResizable:
						return GetModalFormHostControl(aEventArgs.PluginItem.Category, aEventArgs.PluginItem);
					case PluginItemCategory.ModalFormFullScreen:
						return GetModalFormHostControl(aEventArgs.PluginItem.Category, aEventArgs.PluginItem);
					case PluginItemCategory.NonModalFormFullScreen:
						// Full-screen non-modal items get a panel over the whole client area, and
						// full-screen mode may be entered first.
						return GetFullScreenHostControl(aEventArgs.PluginItem);
					default:
						// Plugin categories not listed above cannot ask for a host control.
						throw new ApplicationException(String.Format("GetHostControl is not allowed to be called on the PluginItem of {0} category.", aEventArgs.PluginItem.Category));
				}
			}
		}

		/// <summary>
		/// Active Host Control relevant event.
		/// </summary>
		private void appHostAdapter_HostControlRelease(object aSender, PluginItemEventHandlerArgs aEventArgs)
		{
			// Undoes HostControlAcquire for non-modal categories. Modal forms are not handled here
			// and throw.
			using (new DebugScopeIndenter())
			{
				switch (aEventArgs.PluginItem.Category)
				{
					case PluginItemCategory.NonModalForm:
						// Focus moves to the explorer before the tab is removed, so focus does not
						// stay on a control that is about to be disposed.
						if (!nbExplorer.IsDisposed && nbExplorer.CanFocus)
							nbExplorer.Focus();
						XtraTabPage tabPage = FindTabControlPageForPluginItem(aEventArgs.PluginItem);
						if (tabPage != null)
						{
							// Removed from the tab control before disposal, so the control no
							// longer refers to a disposed page.
							tabClientFormArea.TabPages.Remove(tabPage);
							// The tab page is owned here and disposed once it is removed.
							tabPage.Dispose();
						}
						break;
					case PluginItemCategory.NonModalFormFullScreen:
						Panel panel = FindFullScreenPanelForPluginItem(aEventArgs.PluginItem);
						if (panel != null)
						{
							// The panel is removed from the form's Controls and disposed, so later
							// lookups cannot find it.
							Controls.Remove(panel);
							panel.Dispose();
						}
						// Full-screen mode is left only when the last full-screen non-modal item
						// has been released.
						if (AppHost.ActivePluginItemCount(PluginItemCategory.NonModalFormFullScreen) == 0)
							IsFullScreenMode = false;
						break;
					default:
						// Modal categories also end up here, which means their forms are not
						// released through this event.
						throw new ApplicationException(String.Format("GetHostControl is not allowed to be called on the PluginItem of {0} category.", aEventArgs.PluginItem.Category));
				}
			}
		}

		/// <summary>
		/// Selected Plugin Item Event
		/// </summary>
		private void appHostAdapter_PluginItemSelected(object aSender, PluginItemEventHandlerArgs aEventArgs)
		{
			// Clears the status caption, then moves focus to the newly selected item's pluggable
			// object when there is one.
			UpdateStatusBarInfo();
			if (aEventArgs.PluginItem != null && aEventArgs.PluginItem.PluggableObject != null) aEventArgs.PluginItem.PluggableObject.Select();			
		}

		/// <summary>
		/// Plugin Item Has Closed Event
		/// </summary>
		private void appHostAdapter_PluginItemClose(object aSender, PluginItemEventHandlerArgs aEventArgs)
		{
		}

		/// <summary>
		/// ICloseApplication.ApplicationCloseRequest handler
		/// </summary>
		private void appHostAdapter_ApplicationCloseRequest(object aSender, ApplicationCloseRequestEventHandlerArgs aEventArgs)
		{
			// Close requests can come from other threads and are marshalled to the UI thread
			// synchronously.
			if (InvokeRequired)
				Invoke(new ApplicationCloseRequestEventHandler(appHostAdapter_ApplicationCloseRequest), new object[] { aSender, aEventArgs });
			else
				CloseForm(aEventArgs.IsForcedShutdown, aEventArgs.ExitCode);
		}

		/// <summary>
		/// Enabled property of AppHost Changed Event
		/// </summary>
		private void appHostAdapter_EnabledChanged(object aSender)
		{
			// May be raised from another thread, so the call is replayed on the UI thread with
			// Invoke.
			if (InvokeRequired)
				Invoke(new NoEventArgsEventHandler(appHostAdapter_EnabledChanged), new object[] { aSender });
			else
			{
				// The selected item's host control follows the host's enabled state, alongside the
				// menu dock and the tabs.
				if (AppHost.SelectedPluginItem != null && AppHost.SelectedPluginItem.HostControl != null)
					AppHost.SelectedPluginItem.HostControl.Enabled = AppHost.Enabled;
				// Disabling the host also disables the top bar dock (the main menu) and the tab
				// area.
				barDockControl1.Enabled = tabClientFormArea.Enabled = AppHost.Enabled;
			}
		}
		#region FloatingProgressBar events

		/// <summary>
		/// FloatingProgressBar.ProgressBarShow
		/// </summary>
		private void appHostAdapter_FloatingProgressBar_ProgressBarShow(object aSender, ShowProgressBarEventHandlerArgs aEventArgs)
		{
			// Invoke blocks the caller until the window is shown and the host is disabled.
			if (InvokeRequired)
				Invoke(new ShowProgressBarEventHandler(appHostAdapter_FloatingProgressBar_ProgressBarShow), new object[] { aSender, aEventArgs });
			else
			{
				// The floating progress bar disables the whole host until it is hidden.
				AppHost.Enabled = false;
				// The window is shown owned by this form, with the caller's arguments.
				FrmProgressBar.Instance.Show(this, aEventArgs);
			}
		}

		/// <summary>
		/// FloatingProgressBar.ProgressBarHide
		/// </summary>
		private void appHostAdapter_FloatingProgressBar_ProgressBarHide(object sender, EventArgs e)
		{
			// Reverses the show handler. The host is re-enabled and the window hidden.
			if (InvokeRequired)
				Invoke(new EventHandler(appHostAdapter_FloatingProgressBar_ProgressBarHide), new object[] { sender, e });
			else
			{
				AppHost.Enabled = true;
				FrmProgressBar.Instance.Hide();
			}
		}

		/// <summary>
		/// FloatingProgressBar.ProgressBarNumericUpdate
		/// </summary>
		private void appHostAdapter_FloatingProgressBar_ProgressBarUpdate(object aSender, UpdateProgressBarEventHandlerArgs aEventArgs)
		{
			// Progress updates use BeginInvoke, so worker threads are not blocked waiting for the
			// UI. Show and hide use Invoke.
			if (InvokeRequired)
				BeginInvoke(new UpdateProgressBarEventHandler(appHostAdapter_FloatingProgressBar_ProgressBarUpdate), new object[] { aSender, aEventArgs });
			else
				FrmProgressBar.Instance.UpdateStatus(aEventArgs);
		}

		/// <summary>
		/// FloatingProgressBar.ProgressBarAutoUpdate
		/// </summary>
		private void appHostAdapter_FloatingProgressBar_ProgressBarAutoUpdate(object aSender,
			AutoUpdateProgressBarEventHandlerArgs aEventArgs)
		{
			// Like numeric updates, auto-update requests are queued with BeginInvoke and do not
			// block the caller.
			if (InvokeRequired)
				BeginInvoke(new AutoUpdateProgressBarEventHandler(appHostAdapter_FloatingProgressBar_ProgressBarAutoUpdate),
					new object[] { aSender, aEventArgs });
			else
				FrmProgressBar.Instance.AutoUpdateStatus(aEventArgs);
		}

		#endregion

		#region EmbeddedProgressBar events

		/// <summary>
		/// Forces the status bar to repaint at once, so progress is visible even while the UI
		/// thread is busy.
		/// </summary>
		private void UpdateStatusBar()
		{	
			PropertyInfo propertyInfo;
			if(_barControl == null)
			{
				// The status bar's non-public BarControl is read through reflection once and
				// cached. Update() then repaints it immediately during long operations.
				propertyInfo = tbStatusBar.GetType().GetProperty("BarControl", BindingFlags.Instance | BindingFlags.NonPublic);
				// A null property lookup leaves _barControl unset, and the assert reports it in
				// debug builds.
				if (propertyInfo != null) _barControl = (DevExpress.XtraBars.Controls.CustomBarControl) propertyInfo.GetValue(tbStatusBar, null);
				Debug.Assert(_barControl != null, "Bar Control is not available. DevExpress must have changed their implementation.");
			}
			// Control.Update paints any invalidated region right away instead of waiting for the
			// message loop.
			_barControl.Update();
		}

		/// <summary>
		/// EmbeddedProgressBar.ProgressBarShow
		/// </summary>
		private void appHostAdapter_EmbeddedProgressBar_ProgressBarShow(object aSender, ShowProgressBarEventHandlerArgs aEventArgs)
		{
			// Sets up the embedded bar for a new operation. Invoke makes the caller wait until it
			// is visible.
			if (InvokeRequired)
				Invoke(new ShowProgressBarEventHandler(appHostAdapter_EmbeddedProgressBar_ProgressBarShow), new object[] { aSender, aEventArgs });
			else
			{
				// The caller decides whether the host stays usable during embedded progress.
				AppHost.Enabled = !aEventArgs.IsDisableAppHost;
				// Stored so that the Cancel button can call back into the operation that showed
				// the bar.
				_cancelCallBack = aEventArgs.CancelCallBack;
				barItemStatusBarProgress.Caption = aEventArgs.Caption;
				// Each new operation starts from zero, whatever the previous one left.
				barItemStatusBarProgress.EditValue = 0;
				// Re-enabled here because a previous Cancel click leaves the button disabled.
				barItemCancel.Enabled = true;
				barItemStatusBarProgress.Visibility = BarItemVisibility.Always;
				// Bit 1 of ShowProgressBar selects the caption-only paint style.
				barItemStatusBarProgress.PaintStyle = ((int)aEventArgs.ShowProgressBar & 1) == 1 ? BarItemPaintStyle.Caption : BarItemPaintStyle.Standard;
				// The Cancel button appears only for operations that declare they can be
				// cancelled.
				barItemCancel.Visibility = aEventArgs.CanCancel ? BarItemVisibility.Always : BarItemVisibility.Never;
				UpdateStatusBar();
			}
		}

		/// <summary>
		/// EmbeddedProgressBar.ProgressBarHide
		/// </summary>
		private void appHostAdapter_EmbeddedProgressBar_ProgressBarHide(object sender, EventArgs e)
		{
			// Puts the bar back in its idle state. Timer stopped, bar and Cancel hidden, value
			// zero, host enabled.
			if (InvokeRequired)
				Invoke(new EventHandler(appHostAdapter_EmbeddedProgressBar_ProgressBarHide), new object[] { sender, e });
			else
			{
				// The timer is stopped first so that no tick redraws the bar after it is hidden.
				timerProgress.Stop();
				// Hiding the bar also hides Cancel, and timer ticks then return early.
				barItemStatusBarProgress.Visibility = barItemCancel.Visibility = BarItemVisibility.Never;
				barItemStatusBarProgress.EditValue = 0;
				// Re-enables the host even if the show handler left it enabled.
				AppHost.Enabled = true;
				UpdateStatusBar();
			}
		}

		/// <summary>
		/// EmbeddedProgressBar.ProgressBarNumericUpdate
		/// </summary>
		private void appHostAdapter_EmbeddedProgressBar_ProgressBarUpdate(object aSender, UpdateProgressBarEventHandlerArgs aEventArgs)
		{
			// An update either sets a percentage or replaces the caption, never both.
			if (InvokeRequired)
				BeginInvoke(new UpdateProgressBarEventHandler(appHostAdapter_EmbeddedProgressBar_ProgressBarUpdate), new object[] { aSender, aEventArgs });
			else
			{
				if (aEventArgs.IsNumericProgress)
				{
					// A numeric update takes over from timed progress, so the timer is stopped
					// before the value is set. Otherwise the next tick would overwrite it.
					timerProgress.Stop();
					// PercentComplete is taken as given, with no range check here.
					barItemStatusBarProgress.EditValue = aEventArgs.PercentComplete;
				}
				else
					barItemStatusBarProgress.Caption = aEventArgs.ProgressStatus;
				UpdateStatusBar();
			}
		}

		/// <summary>
		/// EmbeddedProgressBar.ProgressBarAutoUpdate
		/// </summary>
		private void appHostAdapter_EmbeddedProgressBar_ProgressBarAutoUpdate(object aSender, AutoUpdateProgressBarEventHandlerArgs aEventArgs)
		{
			// Starts timed progress that climbs from the start percent toward the finish percent
			// over the expected time.
			if (InvokeRequired)
				BeginInvoke(new AutoUpdateProgressBarEventHandler(appHostAdapter_EmbeddedProgressBar_ProgressBarAutoUpdate), new object[] { aSender, aEventArgs });
			else
			{
				// Auto-update needs a positive duration, a start in [0, 100), a finish in (0, 100]
				// and start <= finish. Other values would give a zero or negative step, or a bar
				// outside its range.
				if (aEventArgs.ExpectedTimeToCompleteSeconds <= 0
					|| aEventArgs.ProgressBarStartPercent < 0 || aEventArgs.ProgressBarStartPercent >= 100
					|| aEventArgs.ProgressBarFinishPercent <= 0 || aEventArgs.ProgressBarFinishPercent > 100
					|| aEventArgs.ProgressBarStartPercent > aEventArgs.ProgressBarFinishPercent)
					throw new ApplicationException("Invalid arguments to AutoUpdateStatus function.");

				// A null or empty status keeps the current caption.
				if (aEventArgs.ProgressStatus != null && aEventArgs.ProgressStatus != String.Empty)
					barItemStatusBarProgress.Caption = aEventArgs.ProgressStatus;
				// Only the finish percent is truncated to int. The running value stays a double so
				// that small steps still add up.
				_progressBarFinishPercent = (int)aEventArgs.ProgressBarFinishPercent;
				_progressValue = aEventArgs.ProgressBarStartPercent;
				// The step per tick is the percent span spread over the expected duration.
				// System.Timers.Timer defaults to a 100 ms interval. With start 20, finish 80 and
				// 6 seconds expected, that gives (80 - 20) * 100 / 6000 = 1 percent per tick.
				_delta = (aEventArgs.ProgressBarFinishPercent - aEventArgs.ProgressBarStartPercent) * timerProgress.Interval / (aEventArgs.ExpectedTimeToCompleteSeconds * 1000);
				// Repaints once before the timer starts ticking.
				UpdateStatusBar();
				// Each Elapsed tick then shows the current value and adds _delta.
				timerProgress.Start();
			}
		}

		/// <summary>
		/// With start 20 and a step of 1, ticks show 20, 21 and so on up to 80. The value then
		/// becomes 81, which passes a finish of 80, and later ticks return without changes.
		/// </summary>
		private void timerProgress_Elapsed(object sender, ElapsedEventArgs e)
		{
			// Ticks do nothing once the bar is hidden or the value has passed the finish percent.
			// The timer itself keeps running until a hide, a numeric update or a cancel stops it.
			if (barItemStatusBarProgress.Visibility == BarItemVisibility.Never
				|| (int)_progressValue > _progressBarFinishPercent)
				return;

			// The value is shown first and then advanced, so the first tick displays the start
			// percent.
			barItemStatusBarProgress.EditValue = _progressValue;
			// The value is advanced after being shown, so the value shown lags one step behind
			// _progressValue.
			_progressValue += _delta;
			UpdateStatusBar();
		}

		/// <summary>
		/// Cancels the running operation. Order: stop the timer, disable the button, show
		/// "Cancelling...", run the callback, then hide the bar.
		/// </summary>
		private void barItemCancel_ItemClick(object sender, ItemClickEventArgs e)
		{
			timerProgress.Stop();
			// Cancel is disabled at once so that a second click cannot run the callback again
			// while it is in progress.
			barItemCancel.Enabled = false;
			// The caption change goes through the host's embedded progress bar, like any other
			// update.
			AppHost.EmbeddedProgressBar.Update("Cancelling...");
			_cancelCallBack();
			// Hiding through the host resets the bar and re-enables the host once the callback has
			// returned.
			AppHost.EmbeddedProgressBar.Hide();
		}
		#endregion

		#region LogViewer Events

		/// <summary>
		/// LogViewer.LogViewerClear handler
		/// </summary>
		private void appHostAdapter_LogViewer_LogViewerClear(object sender, EventArgs e)
		{
			// Clears every log row on the UI thread.
			if (InvokeRequired)
				Invoke(new EventHandler(appHostAdapter_LogViewer_LogViewerClear), new Object[] { sender, e });
			else
			{
				// The list is locked around changes to its items, matching the lock used when
				// copying and clearing.
				lock (listLog)
				{
					// Clearing under the list lock matches the add and copy paths.
					listLog.Items.Clear();
				}
				// Repaints right away so the empty list shows at once.
				listLog.Update();
			}
		}

		/// <summary>
		/// LogViewer.LogViewerShow handler
		/// </summary>
		private void appHostAdapter_LogViewer_LogViewerShow(object aSender, ShowLogViewerEventHandlerArgs aEventArgs)
		{
			// Shows the log panel and keeps the View menu check mark in step with it.
			if (InvokeRequired)
				Invoke(new ShowLogViewerEventHandler(appHostAdapter_LogViewer_LogViewerShow), new Object[] { aSender, aEventArgs });
			else
			{
				barItemShowLogMenu.Down = true;
				dockPanelLogViewer.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
				// A null or empty caption keeps the panel's current title.
				dockPanelLogViewer.Text = aEventArgs.Caption != null && aEventArgs.Caption != String.Empty ? aEventArgs.Caption : dockPanelLogViewer.Text;
				dockPanelLogViewer.Update();
			}
		}

		/// <summary>
		/// LogViewer.LogViewerHide handler
		/// </summary>
		private void appHostAdapter_LogViewer_LogViewerHide(object sender, EventArgs e)
		{
			// Hides the log panel and unchecks the View menu entry.
			if (InvokeRequired)
				Invoke(new EventHandler(appHostAdapter_LogViewer_LogViewerHide), new Object[] { sender, e });
			else
			{
				barItemShowLogMenu.Down = false;
				dockPanelLogViewer.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
				dockPanelLogViewer.Update();
			}
		}

		/// <summary>
		/// LogViewer.LogViewerAdd handler
		/// </summary>
		private void appHostAdapter_LogViewer_LogViewerAdd(object aSender, AddMessageLogViewerEventHandlerArgs aEventArgs)
		{
			// Adds one log row on the UI thread. The caller waits through Invoke.
			if (InvokeRequired)
				Invoke(new AddMessageLogViewerEventHandler(appHostAdapter_LogViewer_LogViewerAdd), new Object[] { aSender, aEventArgs });
			else
			{
				ListViewItem listViewItem;
				lock (listLog)
				{
					// The time column is the moment the row is added, in the current culture's
					// long time pattern, not a time taken from the log entry.
					listViewItem = listLog.Items.Add(DateTime.Now.ToString("T"));
				}
				// Sub-items follow the column order Time, Type, Category, Message.
				listViewItem.SubItems.Add(aEventArgs.LogEntry.LogEntryType.ToString());
				listViewItem.SubItems.Add(aEventArgs.LogEntry.Category);
				// Line breaks in messages are replaced so that each entry stays on one row.
				listViewItem.SubItems.Add(aEventArgs.LogEntry.Message.Replace(Environment.NewLine, " "));

				// Scrolling and repainting happen only while the log panel is visible.
				if (dockPanelLogViewer.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
				{
					// Scrolls to the new row and paints it at once.
					listViewItem.EnsureVisible();
					listLog.Update();
				}
			}
		}

		/// <summary>
		/// LogViewer.LogViewerAddRange handler
		/// </summary>
		private void appHostAdapter_LogViewer_LogViewerAddRange(object aSender, AddMessageCollectionLogViewerEventHandlerArgs aEventArgs)
		{
			// Adds many rows at once, with the list's redraws held back during the batch.
			if (InvokeRequired)
				Invoke(new AddMessageCollectionLogViewerEventHandler(appHostAdapter_LogViewer_LogViewerAddRange), new Object[] { aSender, aEventArgs });
			else
			{
				// An empty collection does nothing, which keeps listViewItem from being read while
				// still null.
				if (aEventArgs.LogEntries.Count > 0)
				{
					ListViewItem listViewItem = null;

					// BeginUpdate holds back redraws until EndUpdate in the finally block, so one
					// repaint covers the whole batch.
					listLog.BeginUpdate();
					try
					{
						lock (listLog)
						{
							foreach (LogEntry logEntryIterator in aEventArgs.LogEntries)
							{
								// Each row is stamped with the time it is added, in the same
								// format as single adds.
								listViewItem = listLog.Items.Add(DateTime.Now.ToString("T"));
								listViewItem.SubItems.Add(logEntryIterator.LogEntryType.ToString());
								listViewItem.SubItems.Add(logEntryIterator.Category);
								listViewItem.SubItems.Add(logEntryIterator.Message.Replace(Environment.NewLine, " "));
							}
						}

						if (dockPanelLogViewer.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Visible)
						{
							// listViewItem is the last row added. The Count > 0 check guarantees
							// it is set.
							listViewItem.EnsureVisible();
							listLog.Update();
						}
					}
					finally
					{
						listLog.EndUpdate();
					}
				}
			}
		}

		#endregion


		#endregion

		/// <summary>
		/// Copies every row, whether or not it is selected.
		/// </summary>
		private void barItemCopyAllRows_ItemClick(object sender, ItemClickEventArgs e)
		{
			CopyLogViewEntriesToClipboard(listLog.Items);
		}

		/// <summary>
		/// Copies only the selected rows. This is also the Ctrl+C shortcut.
		/// </summary>
		private void barItemCopySelectedRows_ItemClick(object sender, ItemClickEventArgs e)
		{
			CopyLogViewEntriesToClipboard(listLog.SelectedItems);
		}

		/// <summary>
		/// Clears the rows from the context menu, under the same lock as the host-driven clear.
		/// </summary>
		private void barItemClear_ItemClick(object sender, ItemClickEventArgs e)
		{
			// No Update call follows, so the list repaints on its next normal paint.
			lock (listLog)
				listLog.Items.Clear();
		}

		#region CopyListViewCollection

		/// <summary>
		/// Copies a collection ListView items or items to text on the clipboard
		/// </summary>
		public void CopyLogViewEntriesToClipboard(System.Collections.IEnumerable aLogViewItems)
		{
			// Cursor.Current shows a wait cursor for the duration of the copy. The finally block
			// restores it.
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// The list is locked so that rows are not added or cleared while they are read.
				lock (listLog)
				{
					StringBuilder stringBuilder = new StringBuilder();
					// The header row comes first, built from the list's own column texts.
					AppendColumnHeadersAsTabDelimitedText(stringBuilder, listLog.Columns);
					// Output is tab-delimited with a header row. Every cell, including the last,
					// is followed by a tab, and each row ends with a newline.
					foreach (ListViewItem listViewItemIterator in aLogViewItems)
					{
						AppendRowCellValuesAsTabDelimitedText(stringBuilder, listViewItemIterator);
					}
					// Places the text on the clipboard as a plain string. For a list with only its
					// headers, the text is "Time\tType\tCategory\tMessage\t" followed by a
					// newline.
					Clipboard.SetDataObject(stringBuilder.ToString());
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Writes each column header followed by a tab, then ends the row with a newline.
		/// </summary>
		private void AppendColumnHeadersAsTabDelimitedText(StringBuilder aRowText, ListView.ColumnHeaderCollection aColumnHeaderCollection)
		{
			for (int index = 0; index < aColumnHeaderCollection.Count; index++)
				aRowText.Append(aColumnHeaderCollection[index].Text + "\t");
			aRowText.Append(Environment.NewLine);
		}

		/// <summary>
		/// SubItems includes the item's own text as its first entry, so a log row gives four cells
		/// in column order.
		/// </summary>
		private void AppendRowCellValuesAsTabDelimitedText(StringBuilder aRowText, ListViewItem aListViewItem)
		{
			foreach (ListViewItem.ListViewSubItem subItemIterator in aListViewItem.SubItems)
			{
				aRowText.Append(subItemIterator.Text + "\t");
			}
			aRowText.Append(Environment.NewLine);
		}
		#endregion

		#region AppearanceColors

		/// <summary>
		/// These pens are built once, from the appearance colors in effect when the class is first
		/// used.
		/// </summary>
		private static readonly Pen _penDivider = new Pen(AppController.Appearance.Colors.Divider);
		private static readonly Pen _penBackGround = new Pen(AppController.Appearance.Colors.ApplicationBackGround);
		private static readonly Pen _penControlBorder = new Pen(AppController.Appearance.Colors.ControlBorder);

		#endregion

		#region Paint Functions

		/// <summary>
		/// Draws a divider on the panel's rightmost pixel column, at Width - 1, from top to bottom.
		/// </summary>
		private void dockPanelExplorer_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawLine(_penDivider, dockPanelExplorer.Width - 1, 0, dockPanelExplorer.Width - 1, dockPanelExplorer.Height);
			// Draws a line in the background color along the left edge, below the 25-pixel caption
			// area.
			e.Graphics.DrawLine(_penBackGround, 0, 25, 0, dockPanelExplorer.Height);
		}

		/// <summary>
		/// Draws a divider along the top edge and the same background-colored left line below the
		/// caption as the explorer panel.
		/// </summary>
		private void dockPanelLogViewer_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawLine(_penDivider, 0, 0, dockPanelLogViewer.Width, 0);
			e.Graphics.DrawLine(_penBackGround, 0, 25, 0, dockPanelLogViewer.Height);
		}

		/// <summary>
		/// Underlines each group caption with two lines, a border-colored one on the caption's
		/// bottom row and a white one just below it, both ending at Right - 1.
		/// </summary>
		private void nbExplorer_CustomDrawGroupCaption(object sender,CustomDrawNavBarElementEventArgs e)
		{
			e.Graphics.DrawLine(_penControlBorder, e.RealBounds.Left, e.RealBounds.Bottom, e.RealBounds.Right - 1, e.RealBounds.Bottom);
			e.Graphics.DrawLine(Pens.White, e.RealBounds.Left, e.RealBounds.Bottom + 1, e.RealBounds.Right - 1, e.RealBounds.Bottom + 1);
		}
		#endregion

	}
}
