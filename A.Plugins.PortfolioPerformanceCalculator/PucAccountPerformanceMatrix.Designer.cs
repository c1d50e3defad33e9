namespace A.Plugins.PortfolioPerformanceCalculator
{
    partial class PucAccountPerformanceMatrix
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucAccountPerformanceMatrix));
            QualaLin.Visual.Controls.BarManagerExtension barManagerExtension1 = new QualaLin.Visual.Controls.BarManagerExtension();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barItemColumnAutoWidth = new DevExpress.XtraBars.BarButtonItem();
            this.qualaLinGrid = new QualaLin.Visual.Controls.QualaLinGrid();
            this.qualaLinBackgroundWorker = new QualaLin.Visual.Controls.QualaLinBackgroundWorker(this.components);
            this.gridRepository = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
            this.riHyperLinkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager();
            this.dockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.qualaLinTaskPane1 = new QualaLin.Visual.Controls.QualaLinTaskPane();
            this.qualaLinTaskPaneGroupControl3 = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
            this.chkTotalReturn = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.chkDailyReturn = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.chkMonthlyReturn = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.chkAnnualReturn = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinTaskPaneGroupControl1 = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
            this.lkpAccountCategorySet = new QualaLin.Visual.Controls.QualaLinLookUpCheckEdit();
            this.qualaLinTaskPaneGroupControl2 = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
            this.rbrbInvestmentsOnly = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.rbInvestmentsAndCash = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riHyperLinkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.dockPanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.qualaLinTaskPane1.SuspendLayout();
            this.qualaLinTaskPaneGroupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkTotalReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTotalReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDailyReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDailyReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonthlyReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonthlyReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnnualReturn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnnualReturn.Properties)).BeginInit();
            this.qualaLinTaskPaneGroupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lkpAccountCategorySet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpAccountCategorySet.Properties)).BeginInit();
            this.qualaLinTaskPaneGroupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbrbInvestmentsOnly)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbrbInvestmentsOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInvestmentsAndCash)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInvestmentsAndCash.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.DockingEnabled = false;
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemColumnAutoWidth});
            this.barManager.MaxItemId = 2;
            // 
            // barItemColumnAutoWidth
            // 
            this.barItemColumnAutoWidth.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemColumnAutoWidth.Caption = "Column Auto-Width";
            this.barItemColumnAutoWidth.Down = true;
            this.barItemColumnAutoWidth.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemColumnAutoWidth.Glyph")));
            this.barItemColumnAutoWidth.Id = 1;
            this.barItemColumnAutoWidth.Name = "barItemColumnAutoWidth";
            this.barItemColumnAutoWidth.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemColumnAutoWidth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemColumnAutoWidth_ItemClick);
            // 
            // qualaLinGrid
            // 
            this.qualaLinGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinGrid.GridActions.Add.Hint = "Press Ins to add a new account.";
            this.qualaLinGrid.GridActions.Edit.Hint = "Double click row or press Enter to edit account data.";
            this.qualaLinGrid.GridActions.Refresh.Enabled = true;
            this.qualaLinGrid.GridActions.Refresh.Hint = "Press F5 to refresh data in the grid.";
            this.qualaLinGrid.GridActions.Refresh.IsButtonVisible = true;
            this.qualaLinGrid.GridActions.Refresh.Click += new System.EventHandler(this.qualaLinGrid_GridActions_Refresh_Click);
            this.qualaLinGrid.GridActions.Remove.Hint = "Press Ctrl-Del to remove the account including all related transactions and market values.";
            barManagerExtension1.BarManager = this.barManager;
            this.qualaLinGrid.GridBarManagerExtensionList.Add(barManagerExtension1);
            this.qualaLinGrid.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify = false;
            this.qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "2f8896ad-ed7b-4aca-89e9-dc4f46da5d13";
            this.qualaLinGrid.GridEntityEditSupport.IsAutoSaveEntityChanges = false;
            this.qualaLinGrid.GridEntityEditSupport.IsAutoValidateEntity = false;
            this.qualaLinGrid.GridEntityEditSupport.IsUseEditEntityPlugin = false;
            this.qualaLinGrid.GridEntityEditSupport.RemoveMultipleEntityMessage = "Remove selected accounts?";
            this.qualaLinGrid.GridEntityEditSupport.RemoveSingleEntityMessage = "Remove this account including all related transactions and market data values?";
            this.qualaLinGrid.GridLayout.BindingName = "AccountPerformanceMatrix";
            this.qualaLinGrid.GridLayout.IsLoadDataOnInitialize = false;
            this.qualaLinGrid.IsAllowInPlaceEditing = true;
            this.qualaLinGrid.Location = new System.Drawing.Point(0, 0);
            this.qualaLinGrid.Name = "qualaLinGrid";
            this.qualaLinGrid.Size = new System.Drawing.Size(583, 402);
            this.qualaLinGrid.TabIndex = 49;
            this.qualaLinGrid.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGrid_GetData);
            // 
            // qualaLinBackgroundWorker
            // 
            this.qualaLinBackgroundWorker.AsyncType = QualaLin.NonVisual.Support.AsyncWorkerTypeEnum.Thread;
            this.qualaLinBackgroundWorker.ComponentHost = this;
            this.qualaLinBackgroundWorker.ExpectedCompletionTimeSeconds = 3;
            this.qualaLinBackgroundWorker.IsDisableAppHost = false;
            this.qualaLinBackgroundWorker.ProgressBarUpdateSource = QualaLin.NonVisual.Support.ProgressBarUpdateSourceEnum.SuppliedByExpectedCompletionTime;
            this.qualaLinBackgroundWorker.ProgressStatusForAutoUpdate = "Calculating performance metrics...";
            this.qualaLinBackgroundWorker.PerformWork += new QualaLin.NonVisual.Support.AsyncWorkerPerformWorkDelegate(this.qualaLinBackgroundWorker_PerformWork);
            // 
            // gridRepository
            // 
            this.gridRepository.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riHyperLinkEdit});
            // 
            // riHyperLinkEdit
            // 
            this.riHyperLinkEdit.Name = "riHyperLinkEdit";
            this.riHyperLinkEdit.Click += new System.EventHandler(this.riHyperLinkEdit_Click);
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            // 
            // dockManager
            // 
            this.dockManager.Controller = this.barAndDockingController;
            this.dockManager.DockingOptions.ShowCloseButton = false;
            this.dockManager.Form = this;
            this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar"});
            // 
            // dockPanel
            // 
            this.dockPanel.Controls.Add(this.dockPanel1_Container);
            this.dockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel.ID = new System.Guid("f14aba66-3374-43a1-a00d-da746d470985");
            this.dockPanel.Location = new System.Drawing.Point(583, 0);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.Size = new System.Drawing.Size(145, 402);
            this.dockPanel.Text = "Selection Criteria";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.qualaLinTaskPane1);
            this.dockPanel1_Container.Location = new System.Drawing.Point(3, 25);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(139, 374);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // qualaLinTaskPane1
            // 
            this.qualaLinTaskPane1.Controls.Add(this.qualaLinTaskPaneGroupControl3);
            this.qualaLinTaskPane1.Controls.Add(this.qualaLinTaskPaneGroupControl1);
            this.qualaLinTaskPane1.Controls.Add(this.qualaLinTaskPaneGroupControl2);
            this.qualaLinTaskPane1.Location = new System.Drawing.Point(0, 0);
            this.qualaLinTaskPane1.Name = "qualaLinTaskPane1";
            this.qualaLinTaskPane1.Size = new System.Drawing.Size(139, 374);
            this.qualaLinTaskPane1.TabIndex = 0;
            // 
            // qualaLinTaskPaneGroupControl3
            // 
            this.qualaLinTaskPaneGroupControl3.Caption = "Reporting Metric";
            this.qualaLinTaskPaneGroupControl3.Controls.Add(this.chkTotalReturn);
            this.qualaLinTaskPaneGroupControl3.Controls.Add(this.chkDailyReturn);
            this.qualaLinTaskPaneGroupControl3.Controls.Add(this.chkMonthlyReturn);
            this.qualaLinTaskPaneGroupControl3.Controls.Add(this.chkAnnualReturn);
            this.qualaLinTaskPaneGroupControl3.DockAndCaptionPadding.CaptionSpacing = 4;
            this.qualaLinTaskPaneGroupControl3.DockAndCaptionPadding.Top = 6;
            this.qualaLinTaskPaneGroupControl3.Location = new System.Drawing.Point(0, 111);
            this.qualaLinTaskPaneGroupControl3.Name = "qualaLinTaskPaneGroupControl3";
            this.qualaLinTaskPaneGroupControl3.Size = new System.Drawing.Size(139, 103);
            this.qualaLinTaskPaneGroupControl3.TabIndex = 2;
            // 
            // chkTotalReturn
            // 
            this.chkTotalReturn.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkTotalReturn.Location = new System.Drawing.Point(10, 83);
            this.chkTotalReturn.Name = "chkTotalReturn";
            this.chkTotalReturn.Properties.Caption = "Term Total Return";
            this.chkTotalReturn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkTotalReturn.Properties.RadioGroupIndex = 1;
            this.chkTotalReturn.Size = new System.Drawing.Size(125, 19);
            this.chkTotalReturn.TabIndex = 2;
            this.chkTotalReturn.TabStop = false;
            this.chkTotalReturn.CheckedChanged += new System.EventHandler(this.CheckControl_CheckedChanged);
            // 
            // chkDailyReturn
            // 
            this.chkDailyReturn.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDailyReturn.Location = new System.Drawing.Point(10, 64);
            this.chkDailyReturn.Name = "chkDailyReturn";
            this.chkDailyReturn.Properties.Caption = "Daily Return";
            this.chkDailyReturn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkDailyReturn.Properties.RadioGroupIndex = 1;
            this.chkDailyReturn.Size = new System.Drawing.Size(125, 19);
            this.chkDailyReturn.TabIndex = 1;
            this.chkDailyReturn.TabStop = false;
            this.chkDailyReturn.CheckedChanged += new System.EventHandler(this.CheckControl_CheckedChanged);
            // 
            // chkMonthlyReturn
            // 
            this.chkMonthlyReturn.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkMonthlyReturn.Location = new System.Drawing.Point(10, 45);
            this.chkMonthlyReturn.Name = "chkMonthlyReturn";
            this.chkMonthlyReturn.Properties.Caption = "Monthly Return";
            this.chkMonthlyReturn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkMonthlyReturn.Properties.RadioGroupIndex = 1;
            this.chkMonthlyReturn.Size = new System.Drawing.Size(125, 19);
            this.chkMonthlyReturn.TabIndex = 1;
            this.chkMonthlyReturn.TabStop = false;
            this.chkMonthlyReturn.CheckedChanged += new System.EventHandler(this.CheckControl_CheckedChanged);
            // 
            // chkAnnualReturn
            // 
            this.chkAnnualReturn.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAnnualReturn.EditValue = true;
            this.chkAnnualReturn.Location = new System.Drawing.Point(10, 26);
            this.chkAnnualReturn.Name = "chkAnnualReturn";
            this.chkAnnualReturn.Properties.Caption = "Annual Return";
            this.chkAnnualReturn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkAnnualReturn.Properties.RadioGroupIndex = 1;
            this.chkAnnualReturn.Size = new System.Drawing.Size(125, 19);
            this.chkAnnualReturn.TabIndex = 0;
            this.chkAnnualReturn.CheckedChanged += new System.EventHandler(this.CheckControl_CheckedChanged);
            // 
            // qualaLinTaskPaneGroupControl1
            // 
            this.qualaLinTaskPaneGroupControl1.Caption = "Account Categories";
            this.qualaLinTaskPaneGroupControl1.Controls.Add(this.lkpAccountCategorySet);
            this.qualaLinTaskPaneGroupControl1.DockAndCaptionPadding.CaptionSpacing = 4;
            this.qualaLinTaskPaneGroupControl1.DockAndCaptionPadding.Top = 6;
            this.qualaLinTaskPaneGroupControl1.Location = new System.Drawing.Point(0, 65);
            this.qualaLinTaskPaneGroupControl1.Name = "qualaLinTaskPaneGroupControl1";
            this.qualaLinTaskPaneGroupControl1.Size = new System.Drawing.Size(139, 46);
            this.qualaLinTaskPaneGroupControl1.TabIndex = 1;
            // 
            // lkpAccountCategorySet
            // 
            this.lkpAccountCategorySet.GridLayout.BindingName = "Account.Category.Dropdown";
            this.lkpAccountCategorySet.Location = new System.Drawing.Point(10, 26);
            this.lkpAccountCategorySet.Name = "lkpAccountCategorySet";
            this.lkpAccountCategorySet.PopupWidth = 130;
            this.lkpAccountCategorySet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpAccountCategorySet.Size = new System.Drawing.Size(124, 20);
            this.lkpAccountCategorySet.TabIndex = 0;
            this.lkpAccountCategorySet.ValueMember = "Name";
            this.lkpAccountCategorySet.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.lkpAccountCategorySet_CloseUp);
            this.lkpAccountCategorySet.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.lkpAccountCategorySet_GetData);
            // 
            // qualaLinTaskPaneGroupControl2
            // 
            this.qualaLinTaskPaneGroupControl2.Caption = "Performance Tracking";
            this.qualaLinTaskPaneGroupControl2.Controls.Add(this.rbrbInvestmentsOnly);
            this.qualaLinTaskPaneGroupControl2.Controls.Add(this.rbInvestmentsAndCash);
            this.qualaLinTaskPaneGroupControl2.DockAndCaptionPadding.CaptionSpacing = 4;
            this.qualaLinTaskPaneGroupControl2.DockAndCaptionPadding.Top = 6;
            this.qualaLinTaskPaneGroupControl2.Location = new System.Drawing.Point(0, 0);
            this.qualaLinTaskPaneGroupControl2.Name = "qualaLinTaskPaneGroupControl2";
            this.qualaLinTaskPaneGroupControl2.Size = new System.Drawing.Size(139, 65);
            this.qualaLinTaskPaneGroupControl2.TabIndex = 0;
            // 
            // rbrbInvestmentsOnly
            // 
            this.rbrbInvestmentsOnly.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbrbInvestmentsOnly.Location = new System.Drawing.Point(10, 45);
            this.rbrbInvestmentsOnly.Name = "rbrbInvestmentsOnly";
            this.rbrbInvestmentsOnly.Properties.Caption = "Investments Only";
            this.rbrbInvestmentsOnly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbrbInvestmentsOnly.Properties.RadioGroupIndex = 1;
            this.rbrbInvestmentsOnly.Size = new System.Drawing.Size(125, 19);
            this.rbrbInvestmentsOnly.TabIndex = 1;
            this.rbrbInvestmentsOnly.TabStop = false;
            this.rbrbInvestmentsOnly.CheckedChanged += new System.EventHandler(this.CheckControl_CheckedChanged);
            // 
            // rbInvestmentsAndCash
            // 
            this.rbInvestmentsAndCash.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbInvestmentsAndCash.EditValue = true;
            this.rbInvestmentsAndCash.Location = new System.Drawing.Point(10, 26);
            this.rbInvestmentsAndCash.Name = "rbInvestmentsAndCash";
            this.rbInvestmentsAndCash.Properties.Caption = "Investments && Cash";
            this.rbInvestmentsAndCash.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbInvestmentsAndCash.Properties.RadioGroupIndex = 1;
            this.rbInvestmentsAndCash.Size = new System.Drawing.Size(125, 19);
            this.rbInvestmentsAndCash.TabIndex = 0;
            this.rbInvestmentsAndCash.CheckedChanged += new System.EventHandler(this.CheckControl_CheckedChanged);
            // 
            // PucAccountPerformanceMatrix
            // 
            this.Controls.Add(this.qualaLinGrid);
            this.Controls.Add(this.dockPanel);
            this.Name = "PucAccountPerformanceMatrix";
            this.Size = new System.Drawing.Size(728, 402);
            this.StartFocusControl = this.qualaLinGrid;
            this.Shown += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucAccountPerformanceMatrix_Shown);
            this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucAccountPerformanceMatrix_Showing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riHyperLinkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.dockPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.qualaLinTaskPane1.ResumeLayout(false);
            this.qualaLinTaskPaneGroupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkTotalReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTotalReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDailyReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDailyReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonthlyReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonthlyReturn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnnualReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAnnualReturn)).EndInit();
            this.qualaLinTaskPaneGroupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lkpAccountCategorySet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpAccountCategorySet)).EndInit();
            this.qualaLinTaskPaneGroupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbrbInvestmentsOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbrbInvestmentsOnly)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInvestmentsAndCash.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbInvestmentsAndCash)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private QualaLin.Visual.Controls.QualaLinGrid qualaLinGrid;
        private QualaLin.Visual.Controls.QualaLinBackgroundWorker qualaLinBackgroundWorker;
        private DevExpress.XtraEditors.Repository.PersistentRepository gridRepository;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit riHyperLinkEdit;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private QualaLin.Visual.Controls.QualaLinTaskPane qualaLinTaskPane1;
        private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl qualaLinTaskPaneGroupControl1;
        private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl qualaLinTaskPaneGroupControl2;
        private QualaLin.Visual.Controls.QualaLinCheckEdit rbrbInvestmentsOnly;
        private QualaLin.Visual.Controls.QualaLinCheckEdit rbInvestmentsAndCash;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarButtonItem barItemColumnAutoWidth;
        private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl qualaLinTaskPaneGroupControl3;
        private QualaLin.Visual.Controls.QualaLinCheckEdit chkMonthlyReturn;
        private QualaLin.Visual.Controls.QualaLinCheckEdit chkAnnualReturn;
        private QualaLin.Visual.Controls.QualaLinCheckEdit chkTotalReturn;
        private QualaLin.Visual.Controls.QualaLinCheckEdit chkDailyReturn;
        private QualaLin.Visual.Controls.QualaLinLookUpCheckEdit lkpAccountCategorySet;
    }
}
