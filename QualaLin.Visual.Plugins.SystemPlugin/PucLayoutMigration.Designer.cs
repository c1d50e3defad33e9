namespace QualaLin.Visual.Plugins.SystemPlugin
{
	partial class PucLayoutMigration : QualaLin.Visual.Controls.PluggableUserControlBase
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucLayoutMigration));
			QualaLin.Visual.Controls.BarManagerExtension barManagerExtension1 = new QualaLin.Visual.Controls.BarManagerExtension();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barButtonSelectAll = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonSelectNone = new DevExpress.XtraBars.BarButtonItem();
			this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
			this.qualaLinFooter = new QualaLin.Visual.Controls.QualaLinFooter();
			this.btnCancel = new QualaLin.Visual.Controls.QualaLinButton();
			this.btnMigrate = new QualaLin.Visual.Controls.QualaLinButton();
			this.groupSourceDestination = new QualaLin.Visual.Controls.QualaLinGroupControl();
			this.pbMigrateArrow = new System.Windows.Forms.PictureBox();
			this.lkpDestinationServer = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
			this.lkpSourceDatabase = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
			this.lkpSourceServer = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
			this.lkpDestinationDatabase = new QualaLin.Visual.Controls.QualaLinLookUpEdit();
			this.lblSourceServer = new QualaLin.Visual.Controls.QualaLinLabel();
			this.lblDestination = new QualaLin.Visual.Controls.QualaLinLabel();
			this.lblSourceDatabase = new QualaLin.Visual.Controls.QualaLinLabel();
			this.lblSource = new QualaLin.Visual.Controls.QualaLinLabel();
			this.groupOptions = new QualaLin.Visual.Controls.QualaLinGroupControl();
			this.lblOverwriteDefinitions = new QualaLin.Visual.Controls.QualaLinLabel();
			this.chkOverwriteDefinitions = new QualaLin.Visual.Controls.QualaLinCheckEdit();
			this.lblApplicationName = new QualaLin.Visual.Controls.QualaLinLabel();
			this.txtApplicationName = new QualaLin.Visual.Controls.QualaLinTextEdit();
			this.gridLayoutDefinitions = new QualaLin.Visual.Controls.QualaLinGrid();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
			this.qualaLinFooter.SuspendLayout();
			this.groupSourceDestination.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbMigrateArrow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpDestinationServer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpSourceDatabase.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpSourceServer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpDestinationDatabase.Properties)).BeginInit();
			this.groupOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkOverwriteDefinitions.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkOverwriteDefinitions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtApplicationName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLayoutDefinitions)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager
			// 
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonSelectAll,
            this.barButtonSelectNone});
			this.barManager.MaxItemId = 2;
			// 
			// barButtonSelectAll
			// 
			this.barButtonSelectAll.Caption = "Select All ";
			this.barButtonSelectAll.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonSelectAll.Glyph")));
			this.barButtonSelectAll.Hint = "Select All Layout Definitions for Migration";
			this.barButtonSelectAll.Id = 0;
			this.barButtonSelectAll.Name = "barButtonSelectAll";
			this.barButtonSelectAll.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barButtonSelectAll.Tag = true;
			this.barButtonSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSelectAll_ItemClick);
			// 
			// barButtonSelectNone
			// 
			this.barButtonSelectNone.Caption = "Select None ";
			this.barButtonSelectNone.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonSelectNone.Glyph")));
			this.barButtonSelectNone.Hint = "Select no Layout Definitions for Migration";
			this.barButtonSelectNone.Id = 1;
			this.barButtonSelectNone.Name = "barButtonSelectNone";
			this.barButtonSelectNone.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.barButtonSelectNone.Tag = true;
			this.barButtonSelectNone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonSelectNone_ItemClick);
			// 
			// qualaLinHeader
			// 
			this.qualaLinHeader.ComponentHost = this;
			this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
			this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
			this.qualaLinHeader.Name = "qualaLinHeader";
			this.qualaLinHeader.Size = new System.Drawing.Size(654, 42);
			// 
			// qualaLinFooter
			// 
			this.qualaLinFooter.ComponentHost = this;
			this.qualaLinFooter.Controls.Add(this.btnCancel);
			this.qualaLinFooter.Controls.Add(this.btnMigrate);
			this.qualaLinFooter.IsInfoButtonVisible = false;
			this.qualaLinFooter.Location = new System.Drawing.Point(0, 435);
			this.qualaLinFooter.Name = "qualaLinFooter";
			this.qualaLinFooter.Size = new System.Drawing.Size(654, 37);
			this.qualaLinFooter.TabIndex = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(563, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 1;
			// 
			// btnMigrate
			// 
			this.btnMigrate.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnMigrate.CustomImage")));
			this.btnMigrate.Location = new System.Drawing.Point(477, 7);
			this.btnMigrate.Name = "btnMigrate";
			this.btnMigrate.Size = new System.Drawing.Size(80, 24);
			this.btnMigrate.TabIndex = 0;
			this.btnMigrate.Text = " Migrate";
			this.btnMigrate.ToolTipText = "";
			this.btnMigrate.Click += new System.EventHandler(this.btnMigrate_Click);
			// 
			// groupSourceDestination
			// 
			this.groupSourceDestination.Caption = "Migrate";
			this.groupSourceDestination.Controls.Add(this.pbMigrateArrow);
			this.groupSourceDestination.Controls.Add(this.lkpDestinationServer);
			this.groupSourceDestination.Controls.Add(this.lkpSourceDatabase);
			this.groupSourceDestination.Controls.Add(this.lkpSourceServer);
			this.groupSourceDestination.Controls.Add(this.lkpDestinationDatabase);
			this.groupSourceDestination.Controls.Add(this.lblSourceServer);
			this.groupSourceDestination.Controls.Add(this.lblDestination);
			this.groupSourceDestination.Controls.Add(this.lblSourceDatabase);
			this.groupSourceDestination.Controls.Add(this.lblSource);
			this.groupSourceDestination.DockAndCaptionPadding.Bottom = 0;
			this.groupSourceDestination.Location = new System.Drawing.Point(0, 42);
			this.groupSourceDestination.Name = "groupSourceDestination";
			this.groupSourceDestination.Size = new System.Drawing.Size(654, 104);
			this.groupSourceDestination.TabIndex = 0;
			// 
			// pbMigrateArrow
			// 
			this.pbMigrateArrow.Image = ((System.Drawing.Image)(resources.GetObject("pbMigrateArrow.Image")));
			this.pbMigrateArrow.Location = new System.Drawing.Point(349, 68);
			this.pbMigrateArrow.Name = "pbMigrateArrow";
			this.pbMigrateArrow.Size = new System.Drawing.Size(27, 26);
			this.pbMigrateArrow.TabIndex = 64;
			this.pbMigrateArrow.TabStop = false;
			// 
			// lkpDestinationServer
			// 
			this.lkpDestinationServer.Location = new System.Drawing.Point(394, 57);
			this.lkpDestinationServer.Name = "lkpDestinationServer";
			this.lkpDestinationServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lkpDestinationServer.Properties.DisplayMember = "Name";
			this.lkpDestinationServer.Properties.DropDownRows = 4;
			this.lkpDestinationServer.Properties.NullText = "<Server>";
			this.lkpDestinationServer.Properties.PopupWidth = 100;
			this.lkpDestinationServer.Properties.ValueMember = "Name";
			this.lkpDestinationServer.Size = new System.Drawing.Size(248, 20);
			this.lkpDestinationServer.TabIndex = 6;
			this.lkpDestinationServer.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lkpDestinationServer_EditValueChanging);
			this.lkpDestinationServer.EditValueChanged += new System.EventHandler(this.lkpDestinationServer_EditValueChanged);
			// 
			// lkpSourceDatabase
			// 
			this.lkpSourceDatabase.Location = new System.Drawing.Point(79, 84);
			this.lkpSourceDatabase.Name = "lkpSourceDatabase";
			this.lkpSourceDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lkpSourceDatabase.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name")});
			this.lkpSourceDatabase.Properties.DisplayMember = "Name";
			this.lkpSourceDatabase.Properties.NullText = "<Database>";
			this.lkpSourceDatabase.Properties.PopupWidth = 100;
			this.lkpSourceDatabase.Properties.ValueMember = "Name";
			this.lkpSourceDatabase.Size = new System.Drawing.Size(248, 20);
			this.lkpSourceDatabase.TabIndex = 4;
			this.lkpSourceDatabase.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lkpSourceDatabase_EditValueChanging);
			this.lkpSourceDatabase.EditValueChanged += new System.EventHandler(this.lkpSourceDatabase_EditValueChanged);
			// 
			// lkpSourceServer
			// 
			this.lkpSourceServer.Location = new System.Drawing.Point(79, 57);
			this.lkpSourceServer.Name = "lkpSourceServer";
			this.lkpSourceServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lkpSourceServer.Properties.DisplayMember = "Name";
			this.lkpSourceServer.Properties.DropDownRows = 4;
			this.lkpSourceServer.Properties.NullText = "<Server>";
			this.lkpSourceServer.Properties.PopupWidth = 100;
			this.lkpSourceServer.Properties.ValueMember = "Name";
			this.lkpSourceServer.Size = new System.Drawing.Size(248, 20);
			this.lkpSourceServer.TabIndex = 2;
			this.lkpSourceServer.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lkpSourceServer_EditValueChanging);
			this.lkpSourceServer.EditValueChanged += new System.EventHandler(this.lkpSourceServer_EditValueChanged);
			// 
			// lkpDestinationDatabase
			// 
			this.lkpDestinationDatabase.Location = new System.Drawing.Point(394, 84);
			this.lkpDestinationDatabase.Name = "lkpDestinationDatabase";
			this.lkpDestinationDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lkpDestinationDatabase.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name")});
			this.lkpDestinationDatabase.Properties.DisplayMember = "Name";
			this.lkpDestinationDatabase.Properties.NullText = "<Database>";
			this.lkpDestinationDatabase.Properties.PopupWidth = 100;
			this.lkpDestinationDatabase.Properties.ValueMember = "Name";
			this.lkpDestinationDatabase.Size = new System.Drawing.Size(248, 20);
			this.lkpDestinationDatabase.TabIndex = 7;
			this.lkpDestinationDatabase.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lkpDestinationDatabase_EditValueChanging);
			// 
			// lblSourceServer
			// 
			this.lblSourceServer.Location = new System.Drawing.Point(15, 57);
			this.lblSourceServer.Name = "lblSourceServer";
			this.lblSourceServer.Size = new System.Drawing.Size(61, 20);
			this.lblSourceServer.TabIndex = 1;
			this.lblSourceServer.Text = "Server";
			// 
			// lblDestination
			// 
			this.lblDestination.Location = new System.Drawing.Point(392, 40);
			this.lblDestination.Name = "lblDestination";
			this.lblDestination.Size = new System.Drawing.Size(200, 20);
			this.lblDestination.TabIndex = 5;
			this.lblDestination.Text = "Destination";
			this.lblDestination.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSourceDatabase
			// 
			this.lblSourceDatabase.Location = new System.Drawing.Point(12, 84);
			this.lblSourceDatabase.Name = "lblSourceDatabase";
			this.lblSourceDatabase.Size = new System.Drawing.Size(64, 20);
			this.lblSourceDatabase.TabIndex = 3;
			this.lblSourceDatabase.Text = "Database";
			// 
			// lblSource
			// 
			this.lblSource.Location = new System.Drawing.Point(77, 40);
			this.lblSource.Name = "lblSource";
			this.lblSource.Size = new System.Drawing.Size(200, 20);
			this.lblSource.TabIndex = 0;
			this.lblSource.Text = "Source";
			this.lblSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupOptions
			// 
			this.groupOptions.Caption = "Options";
			this.groupOptions.Controls.Add(this.lblOverwriteDefinitions);
			this.groupOptions.Controls.Add(this.chkOverwriteDefinitions);
			this.groupOptions.Controls.Add(this.lblApplicationName);
			this.groupOptions.Controls.Add(this.txtApplicationName);
			this.groupOptions.DockAndCaptionPadding.Top = 10;
			this.groupOptions.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Default;
			this.groupOptions.Location = new System.Drawing.Point(0, 146);
			this.groupOptions.Name = "groupOptions";
			this.groupOptions.Size = new System.Drawing.Size(654, 95);
			this.groupOptions.TabIndex = 1;
			// 
			// lblOverwriteDefinitions
			// 
			this.lblOverwriteDefinitions.IsCommentLabel = true;
			this.lblOverwriteDefinitions.Location = new System.Drawing.Point(101, 64);
			this.lblOverwriteDefinitions.Name = "lblOverwriteDefinitions";
			this.lblOverwriteDefinitions.Size = new System.Drawing.Size(360, 20);
			this.lblOverwriteDefinitions.TabIndex = 3;
			this.lblOverwriteDefinitions.Text = "If checked, definitions will be overwritten without confirmation.";
			this.lblOverwriteDefinitions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkOverwriteDefinitions
			// 
			this.chkOverwriteDefinitions.EditValue = true;
			this.chkOverwriteDefinitions.Location = new System.Drawing.Point(21, 64);
			this.chkOverwriteDefinitions.Name = "chkOverwriteDefinitions";
			this.chkOverwriteDefinitions.Properties.Caption = "Overwrite?";
			this.chkOverwriteDefinitions.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.chkOverwriteDefinitions.Size = new System.Drawing.Size(76, 19);
			this.chkOverwriteDefinitions.TabIndex = 2;
			// 
			// lblApplicationName
			// 
			this.lblApplicationName.Location = new System.Drawing.Point(12, 38);
			this.lblApplicationName.Name = "lblApplicationName";
			this.lblApplicationName.Size = new System.Drawing.Size(64, 20);
			this.lblApplicationName.TabIndex = 0;
			this.lblApplicationName.Text = "Application";
			// 
			// txtApplicationName
			// 
			this.txtApplicationName.Location = new System.Drawing.Point(79, 38);
			this.txtApplicationName.Name = "txtApplicationName";
			this.txtApplicationName.Size = new System.Drawing.Size(563, 20);
			this.txtApplicationName.TabIndex = 1;
			// 
			// gridLayoutDefinitions
			// 
			this.gridLayoutDefinitions.BorderLines.Top = true;
			this.gridLayoutDefinitions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridLayoutDefinitions.GridActions.Refresh.Enabled = true;
			this.gridLayoutDefinitions.GridActions.Refresh.IsButtonVisible = true;
			barManagerExtension1.BarManager = this.barManager;
			this.gridLayoutDefinitions.GridBarManagerExtensionList.Add(barManagerExtension1);
			this.gridLayoutDefinitions.GridEntityEditSupport.EditEntityPluginGuid = "";
			this.gridLayoutDefinitions.GridLayout.BindingName = "";
			this.gridLayoutDefinitions.GridLayout.IsLoadDataOnInitialize = false;
			this.gridLayoutDefinitions.GridLayout.PresentationSupplier = QualaLin.BusinessObjects.General.PresentationSupplierEnum.Custom;
			this.gridLayoutDefinitions.GridPrintInfo.ReportTitle = "Layout Definitions to be Migrated";
			this.gridLayoutDefinitions.GridTitle = "Layout Definitions";
			this.gridLayoutDefinitions.IsAllowInPlaceEditing = true;
			this.gridLayoutDefinitions.Location = new System.Drawing.Point(0, 241);
			this.gridLayoutDefinitions.Name = "gridLayoutDefinitions";
			this.gridLayoutDefinitions.Size = new System.Drawing.Size(654, 194);
			this.gridLayoutDefinitions.TabIndex = 2;
			this.gridLayoutDefinitions.AfterRefreshData += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.gridLayoutDefinitions_AfterRefreshData);
			this.gridLayoutDefinitions.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.gridLayoutDefinitions_GetData);
			// 
			// PucLayoutMigration
			// 
			this.AcceptButton = this.btnMigrate;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.gridLayoutDefinitions);
			this.Controls.Add(this.groupOptions);
			this.Controls.Add(this.groupSourceDestination);
			this.Controls.Add(this.qualaLinFooter);
			this.Controls.Add(this.qualaLinHeader);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "PucLayoutMigration";
			this.Size = new System.Drawing.Size(654, 472);
			this.Unloading += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucLayoutMigration_Unloading);
			this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucLayoutMigration_Showing);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
			this.qualaLinFooter.ResumeLayout(false);
			this.groupSourceDestination.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbMigrateArrow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpDestinationServer.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpSourceDatabase.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpSourceServer.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpDestinationDatabase.Properties)).EndInit();
			this.groupOptions.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkOverwriteDefinitions.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkOverwriteDefinitions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtApplicationName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLayoutDefinitions)).EndInit();
			this.ResumeLayout(false);

		}

		private QualaLin.Visual.Controls.QualaLinHeader qualaLinHeader;
		private QualaLin.Visual.Controls.QualaLinFooter qualaLinFooter;
		private QualaLin.Visual.Controls.QualaLinButton btnMigrate;
		private QualaLin.Visual.Controls.QualaLinButton btnCancel;
		private QualaLin.Visual.Controls.QualaLinGroupControl groupSourceDestination;
		private System.Windows.Forms.PictureBox pbMigrateArrow;
		private QualaLin.Visual.Controls.QualaLinLookUpEdit lkpDestinationServer;
		private QualaLin.Visual.Controls.QualaLinLookUpEdit lkpSourceDatabase;
		private QualaLin.Visual.Controls.QualaLinLookUpEdit lkpSourceServer;
		private QualaLin.Visual.Controls.QualaLinLookUpEdit lkpDestinationDatabase;
		private QualaLin.Visual.Controls.QualaLinLabel lblSourceServer;
		private QualaLin.Visual.Controls.QualaLinLabel lblDestination;
		private QualaLin.Visual.Controls.QualaLinLabel lblSourceDatabase;
		private QualaLin.Visual.Controls.QualaLinLabel lblSource;
		private QualaLin.Visual.Controls.QualaLinGrid gridLayoutDefinitions;
		private QualaLin.Visual.Controls.QualaLinGroupControl groupOptions;
		private QualaLin.Visual.Controls.QualaLinLabel lblApplicationName;
		private QualaLin.Visual.Controls.QualaLinTextEdit txtApplicationName;
		private QualaLin.Visual.Controls.QualaLinLabel lblOverwriteDefinitions;
		private QualaLin.Visual.Controls.QualaLinCheckEdit chkOverwriteDefinitions;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.BarButtonItem barButtonSelectAll;
		private DevExpress.XtraBars.BarButtonItem barButtonSelectNone;


	}
}
