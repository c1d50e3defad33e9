using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
namespace QualaLin.Visual.Plugins.SystemPlugin
    {
    partial class   ucScheduledTasks
        {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private QualaLin.Visual.Controls.QualaLinGrid qualaLinGrid;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barItemRunNow;
        private DevExpress.XtraEditors.Repository.PersistentRepository gridRepository;
        private QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit lkpJobPeriodicity;
        private QualaLin.Visual.Controls.QualaLinSplitContainer qualaLinSplitContainer;
        private QualaLin.Visual.Controls.QualaLinGrid qualaLinGridTaskHistory;
        private DevExpress.XtraBars.BarButtonItem barItemTaskHistory;
        private QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit repositoryItemRunStatus;
        private void InitializeComponent()
            {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucScheduledTasks));
            QualaLin.Visual.Controls.BarManagerExtension barManagerExtension1 = new QualaLin.Visual.Controls.BarManagerExtension();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barItemRunNow = new DevExpress.XtraBars.BarButtonItem();
            this.barItemTaskHistory = new DevExpress.XtraBars.BarButtonItem();
            this.qualaLinGrid = new QualaLin.Visual.Controls.QualaLinGrid();
            this.gridRepository = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
            this.lkpJobPeriodicity = new QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit();
            this.repositoryItemRunStatus = new QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit();
            this.qualaLinSplitContainer = new QualaLin.Visual.Controls.QualaLinSplitContainer();
            this.qualaLinGridTaskHistory = new QualaLin.Visual.Controls.QualaLinGrid();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpJobPeriodicity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRunStatus)).BeginInit();
            this.qualaLinSplitContainer.Panel1.SuspendLayout();
            this.qualaLinSplitContainer.Panel2.SuspendLayout();
            this.qualaLinSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinGridTaskHistory)).BeginInit();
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
            this.barItemRunNow,
            this.barItemTaskHistory});
            this.barManager.MaxItemId = 3;
            // 
            // barItemRunNow
            // 
            this.barItemRunNow.Caption = "Run Now ";
            this.barItemRunNow.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemRunNow.Glyph")));
            this.barItemRunNow.Id = 0;
            this.barItemRunNow.Name = "barItemRunNow";
            this.barItemRunNow.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemRunNow.Tag = true;
            this.barItemRunNow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRunNow_ItemClick);
            // 
            // barItemTaskHistory
            // 
            this.barItemTaskHistory.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemTaskHistory.Caption = "Show History ";
            this.barItemTaskHistory.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemTaskHistory.Glyph")));
            this.barItemTaskHistory.Id = 2;
            this.barItemTaskHistory.Name = "barItemTaskHistory";
            this.barItemTaskHistory.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemTaskHistory.Tag = true;
            this.barItemTaskHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemTaskHistory_ItemClick);
            // 
            // qualaLinGrid
            // 
            this.qualaLinGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinGrid.GridActions.Add.Enabled = true;
            this.qualaLinGrid.GridActions.Add.IsButtonVisible = true;
            this.qualaLinGrid.GridActions.Copy.Enabled = true;
            this.qualaLinGrid.GridActions.Copy.IsButtonVisible = true;
            this.qualaLinGrid.GridActions.Edit.Enabled = true;
            this.qualaLinGrid.GridActions.Edit.IsButtonVisible = true;
            this.qualaLinGrid.GridActions.Refresh.Enabled = true;
            this.qualaLinGrid.GridActions.Refresh.IsButtonVisible = true;
            this.qualaLinGrid.GridActions.Refresh.Click += new System.EventHandler(this.qualaLinGrid_GridActions_Refresh_Click);
            this.qualaLinGrid.GridActions.Remove.Enabled = true;
            this.qualaLinGrid.GridActions.Remove.IsButtonVisible = true;
            this.qualaLinGrid.GridActions.RefreshingGridActionState += new QualaLin.Visual.Controls.GridActionEventHandler(this.qualaLinGrid_GridActions_RefreshingGridActionState);
            barManagerExtension1.BarManager = this.barManager;
            barManagerExtension1.ButtonSeperator = QualaLin.Visual.Controls.ButtonSeperatorAction.BeforeThisGroup;
            this.qualaLinGrid.GridBarManagerExtensionList.Add(barManagerExtension1);
            this.qualaLinGrid.GridEntityEditSupport.DataModifySettings.AfterPersistAction = QualaLin.Visual.Core.RefreshActionEnum.RefreshEntitySet;
            this.qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "4722F7F9-F87C-4547-A04A-F9FD79340685";
            this.qualaLinGrid.GridEntityEditSupport.Enabled = true;
            this.qualaLinGrid.GridEntityEditSupport.RemoveMultipleEntityMessage = "Remove selected scheduled tasks?";
            this.qualaLinGrid.GridEntityEditSupport.RemoveSingleEntityMessage = "Remove this scheduled task?";
            this.qualaLinGrid.GridEntityEditSupport.EditStarting += new QualaLin.Visual.Core.EditStartingEventHandler(this.qualaLinGrid_GridEntityEditSupport_EditStarting);
            this.qualaLinGrid.GridEntityEditSupport.PersistChangesFinished += new QualaLin.Visual.Core.PersistChangesFinishedEventHandler(this.qualaLinGrid_GridEntityEditSupport_PersistChangesFinished);
            this.qualaLinGrid.GridLayout.BindingName = "System.TaskControlPanel.ScheduledTasks";
            this.qualaLinGrid.GridTitle = "Scheduled Tasks";
            this.qualaLinGrid.Location = new System.Drawing.Point(0, 0);
            this.qualaLinGrid.Name = "qualaLinGrid";
            this.qualaLinGrid.Size = new System.Drawing.Size(599, 292);
            this.qualaLinGrid.TabIndex = 1;
            this.qualaLinGrid.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.qualaLinGrid_FocusedRowChanged);
            this.qualaLinGrid.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGrid_GetData);
            // 
            // gridRepository
            // 
            this.gridRepository.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lkpJobPeriodicity,
            this.repositoryItemRunStatus});
            // 
            // lkpJobPeriodicity
            // 
            this.lkpJobPeriodicity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpJobPeriodicity.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.lkpJobPeriodicity.DisplayMember = "Name";
            this.lkpJobPeriodicity.Name = "lkpJobPeriodicity";
            this.lkpJobPeriodicity.PopupWidth = 100;
            this.lkpJobPeriodicity.ValueMember = "Id";
            // 
            // repositoryItemRunStatus
            // 
            this.repositoryItemRunStatus.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemRunStatus.DisplayMember = "Name";
            this.repositoryItemRunStatus.Name = "repositoryItemRunStatus";
            this.repositoryItemRunStatus.PopupWidth = 100;
            this.repositoryItemRunStatus.ValueMember = "Id";
            // 
            // qualaLinSplitContainer
            // 
            this.qualaLinSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.qualaLinSplitContainer.Name = "qualaLinSplitContainer";
            this.qualaLinSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // qualaLinSplitContainer.Panel1
            // 
            this.qualaLinSplitContainer.Panel1.Controls.Add(this.qualaLinGrid);
            // 
            // qualaLinSplitContainer.Panel2
            // 
            this.qualaLinSplitContainer.Panel2.Controls.Add(this.qualaLinGridTaskHistory);
            this.qualaLinSplitContainer.Size = new System.Drawing.Size(599, 497);
            this.qualaLinSplitContainer.SplitterDistance = 292;
            this.qualaLinSplitContainer.SplitterWidth = 3;
            this.qualaLinSplitContainer.TabIndex = 4;
            // 
            // qualaLinGridTaskHistory
            // 
            this.qualaLinGridTaskHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinGridTaskHistory.GridActions.Refresh.Enabled = true;
            this.qualaLinGridTaskHistory.GridActions.Refresh.IsButtonVisible = true;
            this.qualaLinGridTaskHistory.GridEntityEditSupport.EditEntityPluginGuid = "";
            this.qualaLinGridTaskHistory.GridLayout.BindingName = "System.TaskControlPanel.ScheduledTasks.TaskHistory";
            this.qualaLinGridTaskHistory.GridLayout.IsLoadDataOnInitialize = false;
            this.qualaLinGridTaskHistory.GridTitle = "Task History";
            this.qualaLinGridTaskHistory.Location = new System.Drawing.Point(0, 0);
            this.qualaLinGridTaskHistory.Name = "qualaLinGridTaskHistory";
            this.qualaLinGridTaskHistory.Size = new System.Drawing.Size(599, 202);
            this.qualaLinGridTaskHistory.TabIndex = 2;
            this.qualaLinGridTaskHistory.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGridTaskHistory_GetData);
            // 
            // ucScheduledTasks
            // 
            this.Controls.Add(this.qualaLinSplitContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucScheduledTasks";
            this.Size = new System.Drawing.Size(599, 497);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpJobPeriodicity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRunStatus)).EndInit();
            this.qualaLinSplitContainer.Panel1.ResumeLayout(false);
            this.qualaLinSplitContainer.Panel2.ResumeLayout(false);
            this.qualaLinSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinGridTaskHistory)).EndInit();
            this.ResumeLayout(false);

            } // InitializeComponent
        } // ucScheduledTasks
    }
