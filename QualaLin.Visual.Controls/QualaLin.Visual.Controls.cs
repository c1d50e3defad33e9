/*
 * Hosts a web browser under a toolbar with a File menu (print, preview, properties, save),
 * back/forward, refresh, home, and an address box with Go and Stop buttons. The constructor builds
 * the toolbar and browser from designer code, but the browser's history and status events are
 * wired only in EndInit, so the ISupportInitialize pair must complete before those events take
 * effect. Initialize then stores the host, home URL and fixed-URL flag, and switches the toolbar
 * between a fixed-page layout and a free-navigation layout. Static helpers ask an app host to open
 * plugin items by GUID, passing the URL and a flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraNavBar;

using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;

using QualaLin.BusinessObjects.General;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;



namespace QualaLin.Visual.Controls
{
	#region Class QualaLinWebBrowser

	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(QualaLinWebBrowser), "WebBrowser.QualaLinWebBrowser.bmp")] 
	public class QualaLinWebBrowser : QualaLinUserControl, System.ComponentModel.ISupportInitialize 
	{
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraEditors.Repository.PersistentRepository barManagerPersistentRepository;
		private DevExpress.XtraBars.BarDockControl barDockControl1;
		private DevExpress.XtraBars.BarDockControl barDockControl2;
		private DevExpress.XtraBars.BarDockControl barDockControl3;
		private DevExpress.XtraBars.BarDockControl barDockControl4;
		private DevExpress.XtraBars.Bar barMain;
		private System.ComponentModel.IContainer components;

		private DevExpress.XtraBars.BarSubItem barItemFileMenu;
		private DevExpress.XtraBars.BarButtonItem barItemPrint;
		private DevExpress.XtraBars.BarButtonItem barItemNavigateBack;
		private DevExpress.XtraBars.BarButtonItem barItemNavigateForward;
		private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
		private System.Windows.Forms.ImageList imageList;
		private DevExpress.XtraBars.BarButtonItem barItemGo;
		private System.Windows.Forms.WebBrowser webBrowser;
		private DevExpress.XtraBars.BarEditItem barItemUrlAddress;
		private RepositoryItemQualaLinTextEdit repositoryItemUrlAddress;
		private BarButtonItem barItemRefresh;
		private BarButtonItem barItemGoHome;
		private BarButtonItem barItemPrintPreview;
		private BarButtonItem barItemSave;
		private BarButtonItem barItemProperties;
		private BarButtonItem barItemStop;

		/// <summary>
		/// Set by Initialize. webBrowser_StatusTextChanged writes to it, so Initialize must run
		/// before the browser reports status text.
		/// </summary>
		private IAppHost _appHost;

		/// <summary>
		/// Null when the single-argument Initialize is used. A null or empty value disables the
		/// Home button and makes the Home click do nothing.
		/// </summary>
		private string _homePageUrl;
		/// <summary>
		/// When true, the address box, Go and Stop are hidden, so the user can only move through
		/// history, refresh or go home.
		/// </summary>
		private bool   _isFixedUrl;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QualaLinWebBrowser));
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barMain = new DevExpress.XtraBars.Bar();
			this.barItemFileMenu = new DevExpress.XtraBars.BarSubItem();
			this.barItemPrint = new DevExpress.XtraBars.BarButtonItem();
			this.barItemPrintPreview = new DevExpress.XtraBars.BarButtonItem();
			this.barItemProperties = new DevExpress.XtraBars.BarButtonItem();
			this.barItemSave = new DevExpress.XtraBars.BarButtonItem();
			this.barItemNavigateBack = new DevExpress.XtraBars.BarButtonItem();
			this.barItemNavigateForward = new DevExpress.XtraBars.BarButtonItem();
			this.barItemRefresh = new DevExpress.XtraBars.BarButtonItem();
			this.barItemGoHome = new DevExpress.XtraBars.BarButtonItem();
			this.barItemUrlAddress = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemUrlAddress = new RepositoryItemQualaLinTextEdit();
			this.barItemGo = new DevExpress.XtraBars.BarButtonItem();
			this.barItemStop = new DevExpress.XtraBars.BarButtonItem();
			this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
			this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
			this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
			this.barManagerPersistentRepository = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemUrlAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowMoveBarOnToolbar = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barMain});
			this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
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
            this.barItemNavigateBack,
            this.barItemNavigateForward,
            this.barItemStop,
            this.barItemGo,
            this.barItemUrlAddress,
            this.barItemRefresh,
            this.barItemGoHome,
            this.barItemPrintPreview,
            this.barItemSave,
            this.barItemProperties});
			this.barManager.MainMenu = this.barMain;
			this.barManager.MaxItemId = 50;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemUrlAddress});
			// 
			// barMain
			// 
			this.barMain.BarItemHorzIndent = 1;
			this.barMain.BarName = "ToolBar";
			this.barMain.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
			this.barMain.DockCol = 0;
			this.barMain.DockRow = 0;
			this.barMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFileMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemNavigateBack, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemNavigateForward),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRefresh, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemGoHome),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemUrlAddress, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemGo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemStop)});
			this.barMain.OptionsBar.AllowQuickCustomization = false;
			this.barMain.OptionsBar.DrawDragBorder = false;
			this.barMain.OptionsBar.UseWholeRow = true;
			this.barMain.Text = "ToolBar";
			// 
			// barItemFileMenu
			// 
			this.barItemFileMenu.Caption = "File ";
			this.barItemFileMenu.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemFileMenu.Id = 26;
			this.barItemFileMenu.ImageIndex = 0;
			this.barItemFileMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrintPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemProperties, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSave)});
			this.barItemFileMenu.Name = "barItemFileMenu";
			this.barItemFileMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// barItemPrint
			// 
			this.barItemPrint.Caption = "Print...";
			this.barItemPrint.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemPrint.Description = "Print current document.";
			this.barItemPrint.Hint = "Print current document";
			this.barItemPrint.Id = 0;
			this.barItemPrint.ImageIndex = 1;
			this.barItemPrint.Name = "barItemPrint";
			this.barItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrint_ItemClick);
			// 
			// barItemPrintPreview
			// 
			this.barItemPrintPreview.Caption = "Print Preview";
			this.barItemPrintPreview.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemPrintPreview.Id = 47;
			this.barItemPrintPreview.ImageIndex = 8;
			this.barItemPrintPreview.Name = "barItemPrintPreview";
			this.barItemPrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrintPreview_ItemClick);
			// 
			// barItemProperties
			// 
			this.barItemProperties.Caption = "Properties";
			this.barItemProperties.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemProperties.Id = 49;
			this.barItemProperties.ImageIndex = 10;
			this.barItemProperties.Name = "barItemProperties";
			this.barItemProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemProperties_ItemClick);
			// 
			// barItemSave
			// 
			this.barItemSave.Caption = "Save";
			this.barItemSave.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemSave.Id = 48;
			this.barItemSave.ImageIndex = 9;
			this.barItemSave.Name = "barItemSave";
			this.barItemSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSave_ItemClick);
			// 
			// barItemNavigateBack
			// 
			this.barItemNavigateBack.Caption = "Back ";
			this.barItemNavigateBack.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemNavigateBack.Enabled = false;
			this.barItemNavigateBack.Hint = "Navigate back";
			this.barItemNavigateBack.Id = 3;
			this.barItemNavigateBack.ImageIndex = 2;
			this.barItemNavigateBack.Name = "barItemNavigateBack";
			this.barItemNavigateBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemNavigateBack_ItemClick);
			// 
			// barItemNavigateForward
			// 
			this.barItemNavigateForward.Caption = "Forward ";
			this.barItemNavigateForward.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemNavigateForward.Enabled = false;
			this.barItemNavigateForward.Hint = "Navigate forward";
			this.barItemNavigateForward.Id = 4;
			this.barItemNavigateForward.ImageIndex = 3;
			this.barItemNavigateForward.Name = "barItemNavigateForward";
			this.barItemNavigateForward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemNavigateForward_ItemClick);
			// 
			// barItemRefresh
			// 
			this.barItemRefresh.Caption = "Refresh ";
			this.barItemRefresh.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemRefresh.Description = "Refresh web page.";
			this.barItemRefresh.Hint = "Refresh web page.";
			this.barItemRefresh.Id = 45;
			this.barItemRefresh.ImageIndex = 6;
			this.barItemRefresh.Name = "barItemRefresh";
			this.barItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRefresh_ItemClick);
			// 
			// barItemGoHome
			// 
			this.barItemGoHome.Caption = "Home Page ";
			this.barItemGoHome.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemGoHome.Id = 46;
			this.barItemGoHome.ImageIndex = 7;
			this.barItemGoHome.Name = "barItemGoHome";
			this.barItemGoHome.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemGoHome_ItemClick);
			// 
			// barItemUrlAddress
			// 
			this.barItemUrlAddress.AutoFillWidth = true;
			this.barItemUrlAddress.Caption = "Address";
			this.barItemUrlAddress.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemUrlAddress.Description = "Specify destination address.";
			this.barItemUrlAddress.Edit = this.repositoryItemUrlAddress;
			this.barItemUrlAddress.Id = 44;
			this.barItemUrlAddress.Name = "barItemUrlAddress";
			this.barItemUrlAddress.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barItemUrlAddress.HiddenEditor += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemUrlAddress_HiddenEditor);
			// 
			// repositoryItemUrlAddress
			// 
			this.repositoryItemUrlAddress.AutoHeight = false;
			this.repositoryItemUrlAddress.Name = "repositoryItemUrlAddress";
			// 
			// barItemGo
			// 
			this.barItemGo.Caption = "Go";
			this.barItemGo.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemGo.Id = 43;
			this.barItemGo.ImageIndex = 5;
			this.barItemGo.Name = "barItemGo";
			this.barItemGo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemGo_ItemClick);
			// 
			// barItemStop
			// 
			this.barItemStop.Caption = "Stop";
			this.barItemStop.CategoryGuid = new System.Guid("8d190a61-ff59-4707-a34e-b78e6cdff08c");
			this.barItemStop.Description = "Stop retrieving web page.";
			this.barItemStop.Hint = "Stop retrieving web page.";
			this.barItemStop.Id = 34;
			this.barItemStop.ImageIndex = 4;
			this.barItemStop.Name = "barItemStop";
			this.barItemStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStop_ItemClick);
			// 
			// barAndDockingController
			// 
			this.barAndDockingController.LookAndFeel.SkinName = "QualaLinGeneral";
			this.barAndDockingController.LookAndFeel.UseDefaultLookAndFeel = false;
			this.barAndDockingController.PaintStyleName = "Skin";
			this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
			this.barAndDockingController.PropertiesBar.SubmenuHasShadow = false;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "Close_00.ico");
			this.imageList.Images.SetKeyName(5, "");
			this.imageList.Images.SetKeyName(6, "");
			this.imageList.Images.SetKeyName(7, "home_01.ico");
			this.imageList.Images.SetKeyName(8, "");
			this.imageList.Images.SetKeyName(9, "Save_02.ico");
			this.imageList.Images.SetKeyName(10, "");
			// 
			// webBrowser
			// 
			this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webBrowser.Location = new System.Drawing.Point(0, 26);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.Size = new System.Drawing.Size(576, 270);
			this.webBrowser.TabIndex = 4;
			this.webBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser_Navigated);
			// 
			// QualaLinWebBrowser
			// 
			this.Controls.Add(this.webBrowser);
			this.Controls.Add(this.barDockControl3);
			this.Controls.Add(this.barDockControl4);
			this.Controls.Add(this.barDockControl2);
			this.Controls.Add(this.barDockControl1);
			this.Name = "QualaLinWebBrowser";
			this.Size = new System.Drawing.Size(576, 296);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemUrlAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion



		public QualaLinWebBrowser()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}



		/// <summary>
		/// Hooks the browser events that the designer code leaves unwired. EndInit calls it, so it
		/// runs once per init cycle; a second EndInit would attach the handlers again.
		/// </summary>
		private void InitializeControls()
		{
			// AppearanceSsettings
			QualaLinSupport.ApplyAppearanceSettings(barAndDockingController);

			webBrowser.CanGoBackChanged += new EventHandler(webBrowser_CanGoBackChanged);
			webBrowser.CanGoForwardChanged += new EventHandler(webBrowser_CanGoForwardChanged);
			webBrowser.StatusTextChanged += new EventHandler(webBrowser_StatusTextChanged);
		}



		/// <summary>
		/// AdjustVisualControls runs last because it reads both fields just stored here.
		/// </summary>
		public void Initialize(IAppHost aAppHost, string aNavigateToUrl, bool aIsFixedUrl)
		{
			_appHost = aAppHost;

			_homePageUrl = aNavigateToUrl;
			_isFixedUrl  = aIsFixedUrl;

			AdjustVisualControls();
		}



		/// <summary>
		/// Defaults to fixed-URL mode.
		/// </summary>
		public void Initialize(IAppHost aAppHost, string aNavigateToUrl)
		{
			Initialize(aAppHost, aNavigateToUrl, true);
		}



		/// <summary>
		/// Gives no home URL and fixed mode, so Home starts disabled and only the history and
		/// refresh buttons stay visible.
		/// </summary>
		public void Initialize(IAppHost aAppHost)
		{
			Initialize(aAppHost, null);
		}



		public void NavigateToHomePage()
		{
			webBrowser.Navigate(_homePageUrl);
		}



		/// <summary>
		/// Example: with _isFixedUrl true and a home URL, Back, Forward, Refresh and Home show
		/// caption plus glyph and Home is enabled, while Go, Stop and the address box are hidden.
		/// With _isFixedUrl false, those four use the standard style and the address box, Go and
		/// Stop are shown.
		/// </summary>
		private void AdjustVisualControls()
		{
			barItemGoHome.Enabled = !String.IsNullOrEmpty(_homePageUrl);

			barItemNavigateBack.PaintStyle      =
			barItemNavigateForward.PaintStyle   =
			barItemRefresh.PaintStyle           =
			barItemGoHome.PaintStyle            = _isFixedUrl ? BarItemPaintStyle.CaptionGlyph : BarItemPaintStyle.Standard;

			barItemGo.Visibility   =
			barItemStop.Visibility =
			barItemUrlAddress.Visibility = _isFixedUrl ? BarItemVisibility.Never : BarItemVisibility.Always;
		}



		/// <summary>
		/// The text typed into the address box is used as is; an empty box (null EditValue)
		/// triggers no navigation.
		/// </summary>
		private void NavigateToSelectedUrl()
		{
			if (barItemUrlAddress.EditValue != null)
				webBrowser.Navigate(barItemUrlAddress.EditValue.ToString());
		}



		public static void ShowBrowser(IPluggable aPluggableObject, string aUrlString)
		{
			ShowBrowser(aPluggableObject.AppHost, aUrlString);
		}



		/// <summary>
		/// Any exception from opening the plugin item is logged and swallowed, so callers are never
		/// told about a failure.
		/// </summary>
		public static void ShowBrowser(IAppHost aAppHost, string aUrlString)
		{
			try
			{
				aAppHost.OpenPluginItem(new Guid("{912d4915-2753-4a6a-9379-4e715dcf9a80}"), new Object[] {aUrlString, false});
			}
			catch (Exception e)
			{
				AppController.Log.WriteException(e);
			}
		}



		public static void ShowBrowserFixedUrl(IPluggable aPluggableObject, string aUrlString)
		{
			ShowBrowserFixedUrl(aPluggableObject.AppHost, aUrlString);
		}



		/// <summary>
		/// Same as ShowBrowser but uses a different plugin GUID and passes true as the second
		/// element of the argument array.
		/// </summary>
		public static void ShowBrowserFixedUrl(IAppHost aAppHost, string aUrlString)
		{
			try
			{
				aAppHost.OpenPluginItem(new Guid("{9DBD8BC0-68C8-4e96-A052-E4CF6B629625}"), new Object[] {aUrlString, true});
			}
			catch (Exception e)
			{
				AppController.Log.WriteException(e);
			}
		}



		public static void ShowHelpViewer(IPluggable aPluggableObject, string aUrlString)
		{
			ShowHelpViewer(aPluggableObject.AppHost, aUrlString);
		}



		/// <summary>
		/// Passes true, like the fixed-URL variant, under its own plugin GUID.
		/// </summary>
		public static void ShowHelpViewer(IAppHost aAppHost, string aUrlString)
		{
			try
			{
				aAppHost.OpenPluginItem(new Guid("{7c767503-058d-4099-b1a4-e689afab5ea2}"), new Object[] {aUrlString, true});
			}
			catch (Exception e)
			{
				AppController.Log.WriteException(e);
			}
		}



		#region Interface ISupportInitialize

		public void BeginInit()
		{
		}



		/// <summary>
		/// Attaches the browser handlers before ForceInitialize so the toolbar is fully built once
		/// the control is usable.
		/// </summary>
		public void EndInit()
		{
			InitializeControls();
			barManager.ForceInitialize();
		}

		#endregion



		/// <summary>
		/// Mirrors the control's Enabled state onto the toolbar items.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);

			EnableToolbarControls(Enabled);
		}



		/// <summary>
		/// Sets only the items linked directly on barMain. Items inside the File submenu follow
		/// only through the submenu item itself. DoEvents processes pending window messages before
		/// returning.
		/// </summary>
		private void EnableToolbarControls(bool aIsEnable)
		{
			foreach (BarItemLink link in barMain.ItemLinks)
				link.Item.Enabled = aIsEnable;

			System.Windows.Forms.Application.DoEvents();
		}



		private void webBrowser_StatusTextChanged(object sender, EventArgs e)
		{
			_appHost.StatusBarTitleLeft = webBrowser.StatusText;
		}



		private void barItemStop_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			webBrowser.Stop();
		}



		private void barItemRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			webBrowser.Refresh();
		}



		/// <summary>
		/// Keeps the Forward button in step with the browser's history.
		/// </summary>
		private void webBrowser_CanGoForwardChanged(object sender, EventArgs e)
		{
			barItemNavigateForward.Enabled = webBrowser.CanGoForward;
		}



		private void webBrowser_CanGoBackChanged(object sender, EventArgs e)
		{
			barItemNavigateBack.Enabled = webBrowser.CanGoBack;
		}



		private void barItemPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			webBrowser.ShowPrintDialog();
		}



		private void barItemGo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			NavigateToSelectedUrl();
		}



		/// <summary>
		/// Copies the URL the browser actually reached into the address box, so it may differ from
		/// the text that was typed.
		/// </summary>
		private void webBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
		{
			barItemUrlAddress.EditValue = e.Url.ToString();
		}



		/// <summary>
		/// Checks again because the button's state can lag behind the browser's history.
		/// </summary>
		private void barItemNavigateForward_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (webBrowser.CanGoForward)
				webBrowser.GoForward();
		}



		private void barItemNavigateBack_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (webBrowser.CanGoBack)
				webBrowser.GoBack();
		}



		private void barItemGoHome_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!String.IsNullOrEmpty(_homePageUrl))
				webBrowser.Navigate(_homePageUrl);
		}



		private void barItemSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			webBrowser.ShowSaveAsDialog();
		}



		private void barItemPrintPreview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			webBrowser.ShowPrintPreviewDialog();
		}



		private void barItemProperties_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			webBrowser.ShowPropertiesDialog();
		}



		/// <summary>
		/// Navigates whenever the address editor closes, giving the same result as clicking Go.
		/// </summary>
		private void barItemUrlAddress_HiddenEditor(object sender, ItemClickEventArgs e)
		{
			NavigateToSelectedUrl();
		}
	}

	#endregion
}
