/*
 * A start page that lists the signed-in user's saved favorites as nav bar links and offers two
 * help links. The Loading handler opens a database session and a favorite manager. It then fills
 * the nav bar from storage, so Loading must run before any other handler that touches
 * _favoriteManager. Entering the page and receiving the refresh message reload the list. A right
 * click on a link records it for the popup's remove command, and a drag-drop rewrites every stored
 * favorite in on-screen order. The static save method adds a favorite through its own session and
 * then sends the refresh message so that an open page reloads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QualaLin.Visual.Controls;
using QualaLin.BusinessObjects.General;
using DevExpress.XtraNavBar;
using QualaLin.Visual.Core;
using QualaLin.NonVisual.Data;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using System.ComponentModel;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
	/// <summary>
	/// PucStartPage
	/// </summary>
	public class PucStartPage : PluggableUserControlBase
	{
		#region Constants
		/// <summary>
		/// The receive handler compares the incoming message to this text with ==, an exact
		/// case-sensitive match, and SavePluginItemToFavorites sends the same constant.
		/// </summary>
		private const string REFRESH_FAVORITES_MESSAGE = "RefreshUserFavorites";
		#endregion

		#region Class data
		private NavBarControl nbFavorites;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label lblGettingStarted;
		private System.Windows.Forms.PictureBox pictureFillerApplication;
		private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
		private DevExpress.XtraNavBar.NavBarItem navBarItem1;
		private DevExpress.XtraNavBar.NavBarItem navBarItem2;
		private DevExpress.XtraBars.PopupMenu navBarPopup;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarButtonItem barItemRemoveFromFavorites;
		private DevExpress.XtraBars.BarManager barManager;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel pnlParent;
		private System.Windows.Forms.PictureBox pictureDivider1;
		private System.Windows.Forms.Label lblFavoritesHelp3;
		private System.Windows.Forms.Label lblFavorites;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.PictureBox pictureDivider2;
		private System.Windows.Forms.LinkLabel linkUsingGrid;
		private System.Windows.Forms.LinkLabel linkIntroductionToApplication;
		/// <summary>
		/// Opened in InitializeFavorites during Loading and closed in the Unloading handler;
		/// _favoriteManager reads and writes through it.
		/// </summary>
		private DatabaseSession _session;
		private FavoriteManager _favoriteManager;
		/// <summary>
		/// Replaced by RefreshFavoritiesSet before each use, so no method keeps a set from an
		/// earlier call.
		/// </summary>
		private FavoriteSet _favorites;
		/// <summary>
		/// Set only by a right click on a link and read by the popup's remove command; every mouse
		/// click on the nav bar first resets it to null.
		/// </summary>
		private NavBarItemLink _linkToRemoveFromFavorites;
		private System.Windows.Forms.Panel pnlGettingStarted;
		private System.Windows.Forms.FlowLayoutPanel pnlFavorites;
		private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
		private Label lblFavoritesHelp1;
		private Label lblFavoritesHelp2;
		#endregion

		#region Constructors
		/// <summary>
		/// Only builds the controls; storage is first read when the Loading event fires.
		/// </summary>
		public PucStartPage()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();			
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Releases the designer container (image list, popup menu, bar manager and controller);
		/// the database session is closed by the Unloading handler, not here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}	
		#endregion

		#region Visual Designer code

		/// <summary>
		/// navBarItem1 and navBarItem2 are designer placeholders; the load method clears
		/// nbFavorites.Items before adding the stored favorites.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucStartPage));
      this.nbFavorites = new DevExpress.XtraNavBar.NavBarControl();
      this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
      this.navBarItem1 = new DevExpress.XtraNavBar.NavBarItem();
      this.navBarItem2 = new DevExpress.XtraNavBar.NavBarItem();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.navBarPopup = new DevExpress.XtraBars.PopupMenu(this.components);
      this.barItemRemoveFromFavorites = new DevExpress.XtraBars.BarButtonItem();
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.pnlParent = new System.Windows.Forms.Panel();
      this.pnlLeft = new System.Windows.Forms.Panel();
      this.pnlFavorites = new System.Windows.Forms.FlowLayoutPanel();
      this.lblFavoritesHelp1 = new System.Windows.Forms.Label();
      this.lblFavoritesHelp2 = new System.Windows.Forms.Label();
      this.lblFavoritesHelp3 = new System.Windows.Forms.Label();
      this.pictureDivider1 = new System.Windows.Forms.PictureBox();
      this.lblFavorites = new System.Windows.Forms.Label();
      this.pnlRight = new System.Windows.Forms.Panel();
      this.pnlGettingStarted = new System.Windows.Forms.Panel();
      this.linkUsingGrid = new System.Windows.Forms.LinkLabel();
      this.linkIntroductionToApplication = new System.Windows.Forms.LinkLabel();
      this.pictureDivider2 = new System.Windows.Forms.PictureBox();
      this.lblGettingStarted = new System.Windows.Forms.Label();
      this.pictureFillerApplication = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.nbFavorites)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.navBarPopup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
      this.pnlParent.SuspendLayout();
      this.pnlLeft.SuspendLayout();
      this.pnlFavorites.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureDivider1)).BeginInit();
      this.pnlRight.SuspendLayout();
      this.pnlGettingStarted.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureDivider2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureFillerApplication)).BeginInit();
      this.SuspendLayout();
      // 
      // nbFavorites
      // 
      this.nbFavorites.ActiveGroup = this.navBarGroup1;
      this.nbFavorites.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.nbFavorites.Appearance.Background.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
      this.nbFavorites.Appearance.Background.Options.UseBackColor = true;
      this.nbFavorites.Appearance.Button.Options.UseImage = true;
      this.nbFavorites.Appearance.GroupBackground.BackColor = System.Drawing.Color.White;
      this.nbFavorites.Appearance.GroupBackground.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
      this.nbFavorites.Appearance.GroupBackground.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      this.nbFavorites.Appearance.GroupBackground.Options.UseBackColor = true;
      this.nbFavorites.Appearance.GroupBackground.Options.UseBorderColor = true;
      this.nbFavorites.Appearance.GroupHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
      this.nbFavorites.Appearance.GroupHeader.ForeColor = System.Drawing.Color.Black;
      this.nbFavorites.Appearance.GroupHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      this.nbFavorites.Appearance.GroupHeader.Options.UseBackColor = true;
      this.nbFavorites.Appearance.GroupHeader.Options.UseFont = true;
      this.nbFavorites.Appearance.GroupHeader.Options.UseForeColor = true;
      this.nbFavorites.Appearance.GroupHeaderHotTracked.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(221)))));
      this.nbFavorites.Appearance.GroupHeaderHotTracked.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
      this.nbFavorites.Appearance.GroupHeaderHotTracked.ForeColor = System.Drawing.Color.Black;
      this.nbFavorites.Appearance.GroupHeaderHotTracked.Options.UseBackColor = true;
      this.nbFavorites.Appearance.GroupHeaderHotTracked.Options.UseFont = true;
      this.nbFavorites.Appearance.GroupHeaderHotTracked.Options.UseForeColor = true;
      this.nbFavorites.Appearance.GroupHeaderPressed.ForeColor = System.Drawing.Color.Black;
      this.nbFavorites.Appearance.GroupHeaderPressed.Options.UseForeColor = true;
      this.nbFavorites.Appearance.Item.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.nbFavorites.Appearance.Item.ForeColor = System.Drawing.Color.Blue;
      this.nbFavorites.Appearance.Item.Options.UseFont = true;
      this.nbFavorites.Appearance.Item.Options.UseForeColor = true;
      this.nbFavorites.Appearance.ItemHotTracked.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.nbFavorites.Appearance.ItemHotTracked.ForeColor = System.Drawing.Color.Blue;
      this.nbFavorites.Appearance.ItemHotTracked.Options.UseFont = true;
      this.nbFavorites.Appearance.ItemHotTracked.Options.UseForeColor = true;
      this.nbFavorites.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.nbFavorites.ExplorerBarGroupInterval = 2;
      this.nbFavorites.ExplorerBarGroupOuterIndent = 0;
      this.nbFavorites.Font = new System.Drawing.Font("Verdana", 9F);
      this.nbFavorites.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1});
      this.nbFavorites.HideGroupCaptions = true;
      this.nbFavorites.HotTrackedGroupCursor = System.Windows.Forms.Cursors.Hand;
      this.nbFavorites.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navBarItem1,
            this.navBarItem2});
      this.nbFavorites.LinkInterval = 0;
      this.nbFavorites.Location = new System.Drawing.Point(11, 89);
      this.nbFavorites.Name = "nbFavorites";
      this.nbFavorites.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
      this.nbFavorites.Size = new System.Drawing.Size(397, 348);
      this.nbFavorites.SmallImages = this.imageList;
      this.nbFavorites.TabIndex = 1;
      this.nbFavorites.View = new DevExpress.XtraNavBar.ViewInfo.FlatViewInfoRegistrator();
      this.nbFavorites.DragDrop += new System.Windows.Forms.DragEventHandler(this.nbFavorites_DragDrop);
      this.nbFavorites.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.nbFavorites_LinkClicked);
      this.nbFavorites.MouseClick += new System.Windows.Forms.MouseEventHandler(this.nbFavorites_MouseClick);
      // 
      // navBarGroup1
      // 
      this.navBarGroup1.Caption = "";
      this.navBarGroup1.Expanded = true;
      this.navBarGroup1.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
      this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsList;
      this.navBarGroup1.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem1),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItem2)});
      this.navBarGroup1.Name = "navBarGroup1";
      this.navBarGroup1.SmallImageIndex = 0;
      // 
      // navBarItem1
      // 
      this.navBarItem1.Caption = "Item 1";
      this.navBarItem1.Name = "navBarItem1";
      this.navBarItem1.SmallImageIndex = 0;
      // 
      // navBarItem2
      // 
      this.navBarItem2.Caption = "Item 2";
      this.navBarItem2.Name = "navBarItem2";
      this.navBarItem2.SmallImageIndex = 0;
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList.Images.SetKeyName(0, "4.ico");
      // 
      // navBarPopup
      // 
      this.navBarPopup.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRemoveFromFavorites)});
      this.navBarPopup.Manager = this.barManager;
      this.navBarPopup.Name = "navBarPopup";
      // 
      // barItemRemoveFromFavorites
      // 
      this.barItemRemoveFromFavorites.Caption = "Remove from Favorites";
      this.barItemRemoveFromFavorites.Id = 0;
      this.barItemRemoveFromFavorites.Name = "barItemRemoveFromFavorites";
      this.barItemRemoveFromFavorites.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRemoveFromFavorites_ItemClick);
      // 
      // barManager
      // 
      this.barManager.Controller = this.barAndDockingController;
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemRemoveFromFavorites});
      this.barManager.MaxItemId = 1;
      // 
      // barAndDockingController
      // 
      this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
      // 
      // pnlParent
      // 
      this.pnlParent.BackColor = System.Drawing.Color.White;
      this.pnlParent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.pnlParent.Controls.Add(this.pnlLeft);
      this.pnlParent.Controls.Add(this.pnlRight);
      this.pnlParent.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlParent.Location = new System.Drawing.Point(0, 0);
      this.pnlParent.Name = "pnlParent";
      this.pnlParent.Padding = new System.Windows.Forms.Padding(10);
      this.pnlParent.Size = new System.Drawing.Size(674, 365);
      this.pnlParent.TabIndex = 66;
      // 
      // pnlLeft
      // 
      this.pnlLeft.AutoScroll = true;
      this.pnlLeft.Controls.Add(this.pnlFavorites);
      this.pnlLeft.Controls.Add(this.pictureDivider1);
      this.pnlLeft.Controls.Add(this.lblFavorites);
      this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlLeft.Location = new System.Drawing.Point(10, 10);
      this.pnlLeft.Name = "pnlLeft";
      this.pnlLeft.Size = new System.Drawing.Size(421, 345);
      this.pnlLeft.TabIndex = 21;
      // 
      // pnlFavorites
      // 
      this.pnlFavorites.Controls.Add(this.lblFavoritesHelp1);
      this.pnlFavorites.Controls.Add(this.lblFavoritesHelp2);
      this.pnlFavorites.Controls.Add(this.lblFavoritesHelp3);
      this.pnlFavorites.Controls.Add(this.nbFavorites);
      this.pnlFavorites.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnlFavorites.Location = new System.Drawing.Point(0, 28);
      this.pnlFavorites.Name = "pnlFavorites";
      this.pnlFavorites.Padding = new System.Windows.Forms.Padding(8);
      this.pnlFavorites.Size = new System.Drawing.Size(421, 317);
      this.pnlFavorites.TabIndex = 2;
      // 
      // lblFavoritesHelp1
      // 
      this.lblFavoritesHelp1.AutoSize = true;
      this.lblFavoritesHelp1.Font = new System.Drawing.Font("Verdana", 8.25F);
      this.lblFavoritesHelp1.Location = new System.Drawing.Point(11, 8);
      this.lblFavoritesHelp1.Name = "lblFavoritesHelp1";
      this.lblFavoritesHelp1.Size = new System.Drawing.Size(397, 26);
      this.lblFavoritesHelp1.TabIndex = 3;
      this.lblFavoritesHelp1.Text = "• To add a favorite, right click on the item from the explorer bar on the left an" +
          "d choose \'Save to Favorites\'.";
      // 
      // lblFavoritesHelp2
      // 
      this.lblFavoritesHelp2.AutoSize = true;
      this.lblFavoritesHelp2.Font = new System.Drawing.Font("Verdana", 8.25F);
      this.lblFavoritesHelp2.Location = new System.Drawing.Point(11, 34);
      this.lblFavoritesHelp2.Name = "lblFavoritesHelp2";
      this.lblFavoritesHelp2.Size = new System.Drawing.Size(380, 26);
      this.lblFavoritesHelp2.TabIndex = 2;
      this.lblFavoritesHelp2.Text = "• To remove a favorite, right click on the item below and choose \'Remove from Fav" +
          "orites\'.";
      // 
      // lblFavoritesHelp3
      // 
      this.lblFavoritesHelp3.AllowDrop = true;
      this.lblFavoritesHelp3.AutoSize = true;
      this.lblFavoritesHelp3.Font = new System.Drawing.Font("Verdana", 8.25F);
      this.lblFavoritesHelp3.Location = new System.Drawing.Point(11, 60);
      this.lblFavoritesHelp3.Name = "lblFavoritesHelp3";
      this.lblFavoritesHelp3.Size = new System.Drawing.Size(385, 26);
      this.lblFavoritesHelp3.TabIndex = 0;
      this.lblFavoritesHelp3.Text = "• To reorder the favorites, left click on the item and drag it to the desired pos" +
          "ition.";
      // 
      // pictureDivider1
      // 
      this.pictureDivider1.Dock = System.Windows.Forms.DockStyle.Top;
      this.pictureDivider1.Image = ((System.Drawing.Image)(resources.GetObject("pictureDivider1.Image")));
      this.pictureDivider1.Location = new System.Drawing.Point(0, 26);
      this.pictureDivider1.Name = "pictureDivider1";
      this.pictureDivider1.Size = new System.Drawing.Size(421, 2);
      this.pictureDivider1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureDivider1.TabIndex = 18;
      this.pictureDivider1.TabStop = false;
      // 
      // lblFavorites
      // 
      this.lblFavorites.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblFavorites.Font = new System.Drawing.Font("Lucida Sans Unicode", 14.25F);
      this.lblFavorites.Location = new System.Drawing.Point(0, 0);
      this.lblFavorites.Name = "lblFavorites";
      this.lblFavorites.Size = new System.Drawing.Size(421, 26);
      this.lblFavorites.TabIndex = 17;
      this.lblFavorites.Text = "Favorites";
      this.lblFavorites.UseCompatibleTextRendering = true;
      // 
      // pnlRight
      // 
      this.pnlRight.Controls.Add(this.pnlGettingStarted);
      this.pnlRight.Controls.Add(this.pictureDivider2);
      this.pnlRight.Controls.Add(this.lblGettingStarted);
      this.pnlRight.Controls.Add(this.pictureFillerApplication);
      this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlRight.Location = new System.Drawing.Point(431, 10);
      this.pnlRight.Name = "pnlRight";
      this.pnlRight.Padding = new System.Windows.Forms.Padding(10);
      this.pnlRight.Size = new System.Drawing.Size(233, 345);
      this.pnlRight.TabIndex = 20;
      // 
      // pnlGettingStarted
      // 
      this.pnlGettingStarted.Controls.Add(this.linkUsingGrid);
      this.pnlGettingStarted.Controls.Add(this.linkIntroductionToApplication);
      this.pnlGettingStarted.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlGettingStarted.Location = new System.Drawing.Point(10, 229);
      this.pnlGettingStarted.Name = "pnlGettingStarted";
      this.pnlGettingStarted.Padding = new System.Windows.Forms.Padding(8);
      this.pnlGettingStarted.Size = new System.Drawing.Size(213, 65);
      this.pnlGettingStarted.TabIndex = 15;
      // 
      // linkUsingGrid
      // 
      this.linkUsingGrid.DisabledLinkColor = System.Drawing.Color.Gray;
      this.linkUsingGrid.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkUsingGrid.Font = new System.Drawing.Font("Verdana", 8.25F);
      this.linkUsingGrid.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkUsingGrid.Location = new System.Drawing.Point(8, 22);
      this.linkUsingGrid.Name = "linkUsingGrid";
      this.linkUsingGrid.Size = new System.Drawing.Size(197, 16);
      this.linkUsingGrid.TabIndex = 15;
      this.linkUsingGrid.TabStop = true;
      this.linkUsingGrid.Text = "Using the Grid";
      this.linkUsingGrid.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.linkUsingGrid.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUsingGrid_LinkClicked);
      // 
      // linkIntroductionToApplication
      // 
      this.linkIntroductionToApplication.DisabledLinkColor = System.Drawing.Color.Gray;
      this.linkIntroductionToApplication.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkIntroductionToApplication.Font = new System.Drawing.Font("Verdana", 8.25F);
      this.linkIntroductionToApplication.LinkArea = new System.Windows.Forms.LinkArea(0, 28);
      this.linkIntroductionToApplication.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.linkIntroductionToApplication.Location = new System.Drawing.Point(8, 8);
      this.linkIntroductionToApplication.Name = "linkIntroductionToApplication";
      this.linkIntroductionToApplication.Size = new System.Drawing.Size(197, 14);
      this.linkIntroductionToApplication.TabIndex = 14;
      this.linkIntroductionToApplication.TabStop = true;
      this.linkIntroductionToApplication.Text = "Introduction";
      this.linkIntroductionToApplication.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.linkIntroductionToApplication.UseCompatibleTextRendering = true;
      this.linkIntroductionToApplication.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkIntroductionToApplication_LinkClicked);
      // 
      // pictureDivider2
      // 
      this.pictureDivider2.Dock = System.Windows.Forms.DockStyle.Top;
      this.pictureDivider2.Image = ((System.Drawing.Image)(resources.GetObject("pictureDivider2.Image")));
      this.pictureDivider2.Location = new System.Drawing.Point(10, 227);
      this.pictureDivider2.Name = "pictureDivider2";
      this.pictureDivider2.Size = new System.Drawing.Size(213, 2);
      this.pictureDivider2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureDivider2.TabIndex = 13;
      this.pictureDivider2.TabStop = false;
      // 
      // lblGettingStarted
      // 
      this.lblGettingStarted.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblGettingStarted.Font = new System.Drawing.Font("Lucida Sans Unicode", 14.25F);
      this.lblGettingStarted.Location = new System.Drawing.Point(10, 201);
      this.lblGettingStarted.Name = "lblGettingStarted";
      this.lblGettingStarted.Size = new System.Drawing.Size(213, 26);
      this.lblGettingStarted.TabIndex = 1;
      this.lblGettingStarted.Text = "Getting Started";
      this.lblGettingStarted.UseCompatibleTextRendering = true;
      // 
      // pictureFillerApplication
      // 
      this.pictureFillerApplication.Dock = System.Windows.Forms.DockStyle.Top;
      this.pictureFillerApplication.Image = ((System.Drawing.Image)(resources.GetObject("pictureFillerApplication.Image")));
      this.pictureFillerApplication.Location = new System.Drawing.Point(10, 10);
      this.pictureFillerApplication.Name = "pictureFillerApplication";
      this.pictureFillerApplication.Size = new System.Drawing.Size(213, 191);
      this.pictureFillerApplication.TabIndex = 0;
      this.pictureFillerApplication.TabStop = false;
      // 
      // PucStartPage
      // 
      this.Controls.Add(this.pnlParent);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "PucStartPage";
      this.Size = new System.Drawing.Size(674, 365);
      this.StartFocusControl = this.nbFavorites;
      this.Enter += new System.EventHandler(this.PucStartPage_Enter);
      this.Unloading += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucStartPage_Unloading);
      this.ReceivingMessage += new QualaLin.Visual.Core.ReceiveMessageEventHandler(this.PucStartPage_ReceivingMessage);
      this.Loading += new System.ComponentModel.CancelEventHandler(this.PucStartPage_Loading);
      ((System.ComponentModel.ISupportInitialize)(this.nbFavorites)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.navBarPopup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
      this.pnlParent.ResumeLayout(false);
      this.pnlLeft.ResumeLayout(false);
      this.pnlFavorites.ResumeLayout(false);
      this.pnlFavorites.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureDivider1)).EndInit();
      this.pnlRight.ResumeLayout(false);
      this.pnlGettingStarted.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pictureDivider2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureFillerApplication)).EndInit();
      this.ResumeLayout(false);

		}
		#endregion

		#region Events
		/// <summary>
		/// InitializeFavorites must come first because the load step calls _favoriteManager, which
		/// is null until it is created there.
		/// </summary>
		private void PucStartPage_Loading(object sender, CancelEventArgs e)
		{
			InitializeFavorites();
			
			LoadUserFavoritesFromStorageIntoNavigationBarControl();
		}

		private void InitializeFavorites()
		{
			// The bar and docking controller styles the right-click popup menu, so it picks up the
			// application's appearance.
			QualaLinSupport.ApplyAppearanceSettings(this.barAndDockingController);

			this.lblFavorites.Text = String.Format("Favorites for {0}", AppController.Security.UserIdentity);
			// This session stays open for the life of the page and is closed when the page
			// unloads.
			_session = new DatabaseSession(AppController.AppSettings["AppSupport.SqlServerCe.ConnectionString"]);
			_favoriteManager = new FavoriteManager(_session);
		}

		private void PucStartPage_Unloading(object aSender)
		{
			// The null check covers an unload that happens when Loading never ran and no session
			// was opened.
			if (_session != null) _session.Close();
		}

		private void PucStartPage_Enter(object sender, EventArgs e)
		{
			// The list is reloaded each time the page gains focus, so favorites saved from other
			// screens appear.
			LoadUserFavoritesFromStorageIntoNavigationBarControl();
		}

		/// <summary>
		/// The cast assumes GetAll returns a FavoriteSet; any other type would throw
		/// InvalidCastException here.
		/// </summary>
		private void RefreshFavoritiesSet()
		{
			// The set is read again from storage before each use, so no step works on an
			// out-of-date copy.
			_favorites = (FavoriteSet)_favoriteManager.GetAll();
		}

		/// <summary>
		/// Favorites are added in the order the set returns them, and each one is resolved to a
		/// plugin item through its stored GUID. A malformed GUID string makes new Guid throw
		/// FormatException, which the empty catch absorbs, so that favorite is skipped like an
		/// unresolved one.
		/// </summary>
		private void LoadUserFavoritesFromStorageIntoNavigationBarControl()
		{
			PluginItem pluginItem = null;
			
			this.RefreshFavoritiesSet();

			// Clearing the items first keeps a reload from adding duplicate links.
			nbFavorites.Items.Clear();

			// Only the first group is filled; the designer creates exactly one group.
			NavBarGroup navGroup = nbFavorites.Groups[0];

			foreach (Favorite favorite in _favorites)
			{
				pluginItem = null;
				try
				{
					pluginItem = this.AppHost.GetPluginItemById(new Guid(favorite.PluginGuid));
				}
				catch //ignore this error... can happen when favorties are loaded when user has permission to edit them, but at a later time, developer turns off the favorite item from being edited.
				{
				}
				
				// A favorite whose plugin item could not be resolved is not shown, but it stays in
				// storage until the order is next saved.
				if (pluginItem != null)
				{
					NavBarItem navItem = new NavBarItem();
					// The caption comes from the live plugin item, not from the Comment stored
					// with the favorite.
					navItem.Caption = pluginItem.GroupQualifiedCaption;
					// The Tag holds the PluginGuid string. Opening, removing and re-saving a
					// favorite all read it back from here.
					navItem.Tag = favorite.PluginGuid;
					// Every favorite shows the first image in the image list.
					navItem.SmallImage = imageList.Images[0];
					nbFavorites.Items.Add(navItem);
					navGroup.ItemLinks.Add(navItem);
				}
			}
		}

		/// <summary>
		/// Any other message is ignored, and the handler returns null for all messages.
		/// </summary>
		private object PucStartPage_ReceivingMessage(object aSender, ReceiveMessageEventHandlerArgs aEventArgs)
		{
			if (aEventArgs.Message.ToString() == REFRESH_FAVORITES_MESSAGE) LoadUserFavoritesFromStorageIntoNavigationBarControl(); 
			return null;
			
		}

		/// <summary>
		/// Walks each group's links in display order, so the order on screen becomes the stored
		/// order; each link's caption is written into Comment.
		/// </summary>
		private void PersistCurrentFavoritesOrder()
		{
			int i = 0;
			this.RefreshFavoritiesSet();

			// The stored favorites are all deleted and then re-added from the on-screen order, so
			// the control must hold every favorite before this runs. Any favorite skipped during
			// loading because its plugin item could not be found is dropped from storage here.
			_favorites.DeleteAllEntities();

			foreach (NavBarGroup navGroup in nbFavorites.Groups)
			{
				foreach (NavBarItemLink item in navGroup.ItemLinks)
				{
					Favorite entity = (Favorite)_favorites.AddNew();
					entity.Comment = item.Caption;
					entity.PluginGuid = item.Item.Tag.ToString();
					// SortKey is numbered from zero in link order, so three links are stored as 0,
					// 1 and 2.
					entity.SortKey = i++;
				}
			}

			// One PersistChanges call commits both the deletions and the new rows made above.
			_favorites.PersistChanges();
		}


		private void nbFavorites_DragDrop(object sender, DragEventArgs e)
		{
			// The new order is saved first and then reloaded, so the control shows exactly what
			// storage now holds.
			PersistCurrentFavoritesOrder();
			LoadUserFavoritesFromStorageIntoNavigationBarControl();
		}

		/// <summary>
		/// An error message is shown for a missing entry or a failed save, but the list is reloaded
		/// either way, so the display matches what storage holds.
		/// </summary>
		private void barItemRemoveFromFavorites_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.RefreshFavoritiesSet();

			// The favorite is looked up by the Tag of the right-clicked link, which was set from
			// PluginGuid when the list was loaded.
			Entity item = _favorites.FindByKey("SettingValue", _linkToRemoveFromFavorites.Item.Tag.ToString());
			
			if (item == null) AppController.MessageBox.ShowInformation("Could not remove this item from your favorites.");
			else
			{
				item.Delete();
				_favorites.PersistChanges();
				if (_favorites.HasErrors) AppController.MessageBox.ShowInformation("An error occured removing this item from your favorites.");
			}

			LoadUserFavoritesFromStorageIntoNavigationBarControl();
		}

		private void nbFavorites_MouseClick(object sender, MouseEventArgs e)
		{
			// The hit test is taken from the click position before the stored link is cleared, and
			// it decides whether the click landed on a link.
			NavBarHitInfo info = nbFavorites.CalcHitInfo(e.Location);
			// The stored link is cleared on every click, so a left click or a click outside a link
			// leaves nothing selected for removal.
			_linkToRemoveFromFavorites = null;

			if (e.Button == MouseButtons.Right)
			{
				if (info.InLink)
				{
					_linkToRemoveFromFavorites = info.Link as NavBarItemLink;
					// MousePosition is in screen coordinates, which places the popup at the
					// cursor.
					this.navBarPopup.ShowPopup(MousePosition);
				}

			}
		}

		private void nbFavorites_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			// The Tag string set during loading is turned back into a Guid to open that plugin
			// item.
			AppHost.OpenPluginItem(new Guid(e.Link.Item.Tag.ToString()), null);
		}

		private void linkIntroductionToApplication_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			QualaLinWebBrowser.ShowHelpViewer(this.AppHost, AppController.ActiveApplication.HelpFullUri);
		}

		private void linkUsingGrid_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The help page path is built by appending a fixed relative path with backslash
			// separators to the configured help base URI.
			QualaLinWebBrowser.ShowHelpViewer(this.AppHost, AppController.AppSettings.HelpBaseUri + @"\using_the_grid\index.html");
		}
		#endregion

		#region Public/Internal Methods
		/// <summary>
		/// Reports a duplicate or a save error through a message box instead of throwing, so
		/// callers need no error handling.
		/// </summary>
		public static void SavePluginItemToFavorites(PluginItem aPluginItem)
		{
			// A separate short-lived session is used here because this method is static and can
			// run while no start page is open.
			using (DatabaseSession session = new DatabaseSession(AppController.AppSettings["AppSupport.SqlServerCe.ConnectionString"]))
			{
				FavoriteManager favoriteManager = new FavoriteManager(session);
				FavoriteSet favorites = (FavoriteSet)favoriteManager.GetAll();
				
				foreach (Favorite favorite in favorites)
				{
					// The comparison ignores case, so a GUID saved in either case counts as a
					// duplicate.
					if (string.Compare(favorite.PluginGuid, aPluginItem.Id.ToString(), true) == 0)
					{
						AppController.MessageBox.ShowInformation("This item is already in your favorites.");
						return;
					}
				}

				// A new favorite goes after the last one in the set. With stored keys 0, 1 and 2
				// the new key is 3; an empty set starts at 1.
				int sortKey = favorites.Count == 0 ? 1 : ((Favorite)favorites[favorites.Count - 1]).SortKey + 1;

				// The new entity is appended to the set just read, so PersistChanges writes only
				// this one added row.
				Favorite entity = (Favorite)favorites.AddNew();
				entity.SortKey = sortKey;
				entity.PluginGuid = aPluginItem.Id.ToString();
				entity.Comment = aPluginItem.GroupQualifiedCaption;

				favorites.PersistChanges();
				// The refresh message below is still sent after a save error, so an open start
				// page reloads whatever storage now holds.
				if (favorites.HasErrors) AppController.MessageBox.ShowInformation("An error occured saving this item to your favorites.");
				
				// The message tells an open start page to reload its list, because this static
				// method has no reference to that page.
				aPluginItem.AppHost.SendMessage(null, new Guid("3cff532b-959d-4e5b-80c9-2da701d4e48f"), REFRESH_FAVORITES_MESSAGE);
			
			}
		}
		#endregion
	}
}
