namespace QualaLin.Visual.Plugins.SystemPlugin
{
   partial class PucLayoutManager
   {
      private System.ComponentModel.IContainer components = null;

      // *****************************************************************************************************
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucLayoutManager));
         QualaLin.Visual.Controls.BarManagerExtension barManagerExtensionLeft = new QualaLin.Visual.Controls.BarManagerExtension();
         QualaLin.Visual.Controls.BarManagerExtension barManagerExtensionRight = new QualaLin.Visual.Controls.BarManagerExtension();
         this.barManagerLeft = new DevExpress.XtraBars.BarManager(this.components);
         this.barEditItemDatabase = new DevExpress.XtraBars.BarEditItem();
         this.lkpDatabase = new QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit();
         this.barManagerRight = new DevExpress.XtraBars.BarManager(this.components);
         this.barButtonMigrate = new DevExpress.XtraBars.BarButtonItem();
         this.gridDefinitions = new QualaLin.Visual.Controls.QualaLinGrid();
         this.gridPresentations = new QualaLin.Visual.Controls.QualaLinGrid();
         this.qualaLinSplitContainer = new QualaLin.Visual.Controls.QualaLinSplitContainer();
         this.gridRepository = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
         this.lkpLayoutCategory = new QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit();
         ((System.ComponentModel.ISupportInitialize)(this.barManagerLeft)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.lkpDatabase)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.barManagerRight)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridDefinitions)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridPresentations)).BeginInit();
         this.qualaLinSplitContainer.Panel1.SuspendLayout();
         this.qualaLinSplitContainer.Panel2.SuspendLayout();
         this.qualaLinSplitContainer.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.lkpLayoutCategory)).BeginInit();
         this.SuspendLayout();
         // 
         // barManagerLeft
         // 
         this.barManagerLeft.DockingEnabled = false;
         this.barManagerLeft.Form = this;
         this.barManagerLeft.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barEditItemDatabase});
         this.barManagerLeft.MaxItemId = 3;
         this.barManagerLeft.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lkpDatabase});
         // 
         // barEditItemDatabase
         // 
         this.barEditItemDatabase.Caption = "Database: ";
         this.barEditItemDatabase.Edit = this.lkpDatabase;
         this.barEditItemDatabase.Id = 2;
         this.barEditItemDatabase.Name = "barEditItemDatabase";
         this.barEditItemDatabase.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
         this.barEditItemDatabase.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
         this.barEditItemDatabase.Width = 160;
         this.barEditItemDatabase.EditValueChanged += new System.EventHandler(this.barEditItemDatabase_EditValueChanged);
         // 
         // lkpDatabase
         // 
         this.lkpDatabase.AutoHeight = false;
         this.lkpDatabase.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
         this.lkpDatabase.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name")});
         this.lkpDatabase.DisplayMember = "Name";
         this.lkpDatabase.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
         this.lkpDatabase.Name = "lkpDatabase";
         this.lkpDatabase.PopupWidth = 100;
         this.lkpDatabase.ValueMember = "Name";
         this.lkpDatabase.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lkpDatabase_EditValueChanging);
         // 
         // barManagerRight
         // 
         this.barManagerRight.DockingEnabled = false;
         this.barManagerRight.Form = this;
         this.barManagerRight.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonMigrate});
         this.barManagerRight.MaxItemId = 1;
         // 
         // barButtonMigrate
         // 
         this.barButtonMigrate.Caption = "Migrate ";
         this.barButtonMigrate.Glyph = ((System.Drawing.Image)(resources.GetObject("barButtonMigrate.Glyph")));
         this.barButtonMigrate.Hint = "Migrate Layouts to another database";
         this.barButtonMigrate.Id = 0;
         this.barButtonMigrate.Name = "barButtonMigrate";
         this.barButtonMigrate.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
         this.barButtonMigrate.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
         this.barButtonMigrate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonMigrate_ItemClick);
         // 
         // gridDefinitions
         // 
         this.gridDefinitions.Dock = System.Windows.Forms.DockStyle.Fill;
         this.gridDefinitions.FocusedRowChangedRaiseEventAction = QualaLin.Visual.Controls.FocusedRowChangedRaiseEventAction.RaiseAlways;
         this.gridDefinitions.GridActions.Add.Enabled = true;
         this.gridDefinitions.GridActions.Add.IsButtonVisible = true;
         this.gridDefinitions.GridActions.Copy.Enabled = true;
         this.gridDefinitions.GridActions.Copy.IsButtonVisible = true;
         this.gridDefinitions.GridActions.Edit.Enabled = true;
         this.gridDefinitions.GridActions.Edit.IsButtonVisible = true;
         this.gridDefinitions.GridActions.Refresh.Enabled = true;
         this.gridDefinitions.GridActions.Refresh.IsButtonVisible = true;
         this.gridDefinitions.GridActions.Remove.Enabled = true;
         this.gridDefinitions.GridActions.Remove.IsButtonVisible = true;
         barManagerExtensionLeft.BarManager = this.barManagerLeft;
         barManagerExtensionLeft.Location = QualaLin.Visual.Controls.InsertLocation.BeforeAddButton;
         barManagerExtensionRight.BarManager = this.barManagerRight;
         this.gridDefinitions.GridBarManagerExtensionList.Add(barManagerExtensionLeft);
         this.gridDefinitions.GridBarManagerExtensionList.Add(barManagerExtensionRight);
         this.gridDefinitions.GridEntityEditSupport.DataModifySettings.AfterPersistAction = QualaLin.Visual.Core.RefreshActionEnum.RefreshEntitySet;
         this.gridDefinitions.GridEntityEditSupport.EditEntityPluginGuid = "e93beef8-bed8-46c0-928a-b6ff1db0bb44";
         this.gridDefinitions.GridEntityEditSupport.Enabled = true;
         this.gridDefinitions.GridEntityEditSupport.RemoveMultipleEntityMessage = "Remove selected Layout Definitions?";
         this.gridDefinitions.GridEntityEditSupport.RemoveSingleEntityMessage = "Remove this Layout Definition?";
         this.gridDefinitions.GridLayout.BindingName = "";
         this.gridDefinitions.GridLayout.PresentationSupplier = QualaLin.BusinessObjects.General.PresentationSupplierEnum.Custom;
         this.gridDefinitions.GridPrintInfo.ReportTitle = "Layout Definitions";
         this.gridDefinitions.Location = new System.Drawing.Point(0, 0);
         this.gridDefinitions.Name = "gridDefinitions";
         this.gridDefinitions.Size = new System.Drawing.Size(766, 363);
         this.gridDefinitions.TabIndex = 0;
         this.gridDefinitions.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridDefinitions_FocusedRowChanged);
         this.gridDefinitions.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.gridDefinitions_GetData);
         // 
         // gridPresentations
         // 
         this.gridPresentations.Dock = System.Windows.Forms.DockStyle.Fill;
         this.gridPresentations.GridActions.Add.Enabled = true;
         this.gridPresentations.GridActions.Add.IsButtonVisible = true;
         this.gridPresentations.GridActions.Copy.Enabled = true;
         this.gridPresentations.GridActions.Copy.IsButtonVisible = true;
         this.gridPresentations.GridActions.Edit.Enabled = true;
         this.gridPresentations.GridActions.Edit.IsButtonVisible = true;
         this.gridPresentations.GridActions.Refresh.Enabled = true;
         this.gridPresentations.GridActions.Refresh.IsButtonVisible = true;
         this.gridPresentations.GridActions.Remove.Enabled = true;
         this.gridPresentations.GridActions.Remove.IsButtonVisible = true;
         this.gridPresentations.GridEntityEditSupport.EditEntityPluginGuid = "c5c7ac02-1811-459c-8750-15ea1fe0922c";
         this.gridPresentations.GridEntityEditSupport.Enabled = true;
         this.gridPresentations.GridEntityEditSupport.RemoveMultipleEntityMessage = "Remove selected Presentations?";
         this.gridPresentations.GridEntityEditSupport.RemoveSingleEntityMessage = "Remove this Presentation?";
         this.gridPresentations.GridEntityEditSupport.EditStarting += new QualaLin.Visual.Core.EditStartingEventHandler(this.gridPresentations_GridEntityEditSupport_EditStarting);
         this.gridPresentations.GridLayout.BindingName = "";
         this.gridPresentations.GridLayout.IsLoadDataOnInitialize = false;
         this.gridPresentations.GridLayout.PresentationSupplier = QualaLin.BusinessObjects.General.PresentationSupplierEnum.Custom;
         this.gridPresentations.GridPrintInfo.ReportSubTitle = "<LayoutDefinition.Name>";
         this.gridPresentations.GridPrintInfo.ReportTitle = "Layout Presentations";
         this.gridPresentations.GridTitle = "Presentations";
         this.gridPresentations.Location = new System.Drawing.Point(0, 0);
         this.gridPresentations.Name = "gridPresentations";
         this.gridPresentations.Size = new System.Drawing.Size(766, 92);
         this.gridPresentations.TabIndex = 0;
         this.gridPresentations.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.gridPresentations_GetData);
         // 
         // qualaLinSplitContainer
         // 
         this.qualaLinSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
         this.qualaLinSplitContainer.Location = new System.Drawing.Point(0, 0);
         this.qualaLinSplitContainer.Name = "qualaLinSplitContainer";
         this.qualaLinSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
         this.qualaLinSplitContainer.Panel1.Controls.Add(this.gridDefinitions);
         this.qualaLinSplitContainer.Panel2.Controls.Add(this.gridPresentations);
         this.qualaLinSplitContainer.Size = new System.Drawing.Size(766, 458);
         this.qualaLinSplitContainer.SplitterDistance = 363;
         this.qualaLinSplitContainer.SplitterStyle = QualaLin.Visual.Controls.QualaLinSplitterStyle.Solid;
         this.qualaLinSplitContainer.SplitterWidth = 3;
         this.qualaLinSplitContainer.TabIndex = 2;
         // 
         // gridRepository
         // 
         this.gridRepository.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lkpLayoutCategory});
         // 
         // lkpLayoutCategory
         // 
         this.lkpLayoutCategory.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None)});
         this.lkpLayoutCategory.DisplayMember = "Name";
         this.lkpLayoutCategory.Name = "lkpLayoutCategory";
         this.lkpLayoutCategory.PopupWidth = 100;
         this.lkpLayoutCategory.ValueMember = "Id";
         // 
         // PucLayoutManager
         // 
         this.Controls.Add(this.qualaLinSplitContainer);
         this.Name = "PucLayoutManager";
         this.Size = new System.Drawing.Size(766, 458);
         this.StartFocusControl = this.gridDefinitions;
         this.Unloading += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucLayoutManager_Unloading);
         this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucLayoutManager_Showing);
         ((System.ComponentModel.ISupportInitialize)(this.barManagerLeft)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.lkpDatabase)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.barManagerRight)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridDefinitions)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridPresentations)).EndInit();
         this.qualaLinSplitContainer.Panel1.ResumeLayout(false);
         this.qualaLinSplitContainer.Panel2.ResumeLayout(false);
         this.qualaLinSplitContainer.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.lkpLayoutCategory)).EndInit();
         this.ResumeLayout(false);
      }

      private QualaLin.Visual.Controls.QualaLinGrid gridDefinitions;
      private DevExpress.XtraBars.BarManager barManagerLeft;
      private DevExpress.XtraBars.BarManager barManagerRight;
      private QualaLin.Visual.Controls.QualaLinGrid gridPresentations;
      private QualaLin.Visual.Controls.QualaLinSplitContainer qualaLinSplitContainer;
      private DevExpress.XtraBars.BarEditItem barEditItemDatabase;
      private QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit lkpDatabase;
      private DevExpress.XtraBars.BarButtonItem barButtonMigrate;
      private DevExpress.XtraEditors.Repository.PersistentRepository gridRepository;
      private QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit lkpLayoutCategory;
   }
}
