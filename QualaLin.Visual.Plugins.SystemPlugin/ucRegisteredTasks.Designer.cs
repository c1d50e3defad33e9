namespace QualaLin.Visual.Plugins.SystemPlugin
{
  partial class ucRegisteredTasks
  {
    private System.ComponentModel.IContainer components;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRegisteredTasks));
      QualaLin.Visual.Controls.BarManagerExtension barManagerExtension1 = new QualaLin.Visual.Controls.BarManagerExtension();
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.barItemRegisterTasks = new DevExpress.XtraBars.BarButtonItem();
      this.barItemRunTaskList = new DevExpress.XtraBars.BarListItem();
      this.barItemShowHistory = new DevExpress.XtraBars.BarButtonItem();
      this.qualaLinGridAllTasks = new QualaLin.Visual.Controls.QualaLinGrid();
      this.qualaLinSplitContainer = new QualaLin.Visual.Controls.QualaLinSplitContainer();
      this.qualaLinGridTaskHistory = new QualaLin.Visual.Controls.QualaLinGrid();
      this.gridRepository = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
      this.repositoryItemRunStatus = new QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinGridAllTasks)).BeginInit();
      this.qualaLinSplitContainer.Panel1.SuspendLayout();
      this.qualaLinSplitContainer.Panel2.SuspendLayout();
      this.qualaLinSplitContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinGridTaskHistory)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRunStatus)).BeginInit();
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
            this.barItemRegisterTasks,
            this.barItemRunTaskList,
            this.barItemShowHistory});
      this.barManager.MaxItemId = 4;
      // 
      // barItemRegisterTasks
      // 
      this.barItemRegisterTasks.Caption = "Register Tasks...";
      this.barItemRegisterTasks.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemRegisterTasks.Glyph")));
      this.barItemRegisterTasks.Id = 0;
      this.barItemRegisterTasks.Name = "barItemRegisterTasks";
      this.barItemRegisterTasks.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      this.barItemRegisterTasks.Tag = true;
      this.barItemRegisterTasks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRegisterTasks_ItemClick);
      // 
      // barItemRunTaskList
      // 
      this.barItemRunTaskList.Caption = "Run Task...";
      this.barItemRunTaskList.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemRunTaskList.Glyph")));
      this.barItemRunTaskList.Id = 3;
      this.barItemRunTaskList.Name = "barItemRunTaskList";
      this.barItemRunTaskList.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      this.barItemRunTaskList.Tag = true;
      this.barItemRunTaskList.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this.barItemRunTask_ListItemClick);
      // 
      // barItemShowHistory
      // 
      this.barItemShowHistory.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.barItemShowHistory.Caption = "Show History ";
      this.barItemShowHistory.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemShowHistory.Glyph")));
      this.barItemShowHistory.Id = 2;
      this.barItemShowHistory.Name = "barItemShowHistory";
      this.barItemShowHistory.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      this.barItemShowHistory.Tag = true;
      this.barItemShowHistory.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShowHistory_ItemClick);
      // 
      // qualaLinGridAllTasks
      // 
      this.qualaLinGridAllTasks.Dock = System.Windows.Forms.DockStyle.Fill;
      this.qualaLinGridAllTasks.FocusedRowChangedRaiseEventAction = QualaLin.Visual.Controls.FocusedRowChangedRaiseEventAction.RaiseAlways;
      this.qualaLinGridAllTasks.GridActions.Refresh.Enabled = true;
      this.qualaLinGridAllTasks.GridActions.Refresh.IsButtonVisible = true;
      this.qualaLinGridAllTasks.GridActions.Refresh.Click += new System.EventHandler(this.qualaLinGridAllTasks_GridActions_Refresh_Click);
      barManagerExtension1.BarManager = this.barManager;
      barManagerExtension1.ButtonSeperator = QualaLin.Visual.Controls.ButtonSeperatorAction.BeforeThisGroup;
      this.qualaLinGridAllTasks.GridBarManagerExtensionList.Add(barManagerExtension1);
      this.qualaLinGridAllTasks.GridLayout.BindingName = "System.TaskControlPanel.AllTasks";
      this.qualaLinGridAllTasks.GridTitle = "Registered Tasks";
      this.qualaLinGridAllTasks.Location = new System.Drawing.Point(0, 0);
      this.qualaLinGridAllTasks.Name = "qualaLinGridAllTasks";
      this.qualaLinGridAllTasks.Size = new System.Drawing.Size(737, 283);
      this.qualaLinGridAllTasks.TabIndex = 0;
      this.qualaLinGridAllTasks.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.qualaLinGridAllTasks_FocusedRowChanged);
      this.qualaLinGridAllTasks.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGridAllTasks_GetData);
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
      this.qualaLinSplitContainer.Panel1.Controls.Add(this.qualaLinGridAllTasks);
      // 
      // qualaLinSplitContainer.Panel2
      // 
      this.qualaLinSplitContainer.Panel2.Controls.Add(this.qualaLinGridTaskHistory);
      this.qualaLinSplitContainer.Size = new System.Drawing.Size(737, 392);
      this.qualaLinSplitContainer.SplitterDistance = 283;
      this.qualaLinSplitContainer.SplitterStyle = QualaLin.Visual.Controls.QualaLinSplitterStyle.Solid;
      this.qualaLinSplitContainer.SplitterWidth = 3;
      this.qualaLinSplitContainer.TabIndex = 4;
      // 
      // qualaLinGridTaskHistory
      // 
      this.qualaLinGridTaskHistory.Dock = System.Windows.Forms.DockStyle.Fill;
      this.qualaLinGridTaskHistory.GridActions.Refresh.Enabled = true;
      this.qualaLinGridTaskHistory.GridActions.Refresh.IsButtonVisible = true;
      this.qualaLinGridTaskHistory.GridActions.Refresh.Click += new System.EventHandler(this.qualaLinGridAllTasks_GridActions_Refresh_Click);
      this.qualaLinGridTaskHistory.GridEntityEditSupport.EditEntityPluginGuid = "";
      this.qualaLinGridTaskHistory.GridLayout.BindingName = "System.TaskControlPanel.AllTasks.TaskHistory";
      this.qualaLinGridTaskHistory.GridLayout.IsLoadDataOnInitialize = false;
      this.qualaLinGridTaskHistory.GridTitle = "Task History";
      this.qualaLinGridTaskHistory.Location = new System.Drawing.Point(0, 0);
      this.qualaLinGridTaskHistory.Name = "qualaLinGridTaskHistory";
      this.qualaLinGridTaskHistory.Size = new System.Drawing.Size(737, 106);
      this.qualaLinGridTaskHistory.TabIndex = 1;
      this.qualaLinGridTaskHistory.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGridTaskHistory_GetData);
      // 
      // gridRepository
      // 
      this.gridRepository.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRunStatus});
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
      // ucRegisteredTasks
      // 
      this.Controls.Add(this.qualaLinSplitContainer);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "ucRegisteredTasks";
      this.Size = new System.Drawing.Size(737, 392);
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinGridAllTasks)).EndInit();
      this.qualaLinSplitContainer.Panel1.ResumeLayout(false);
      this.qualaLinSplitContainer.Panel2.ResumeLayout(false);
      this.qualaLinSplitContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinGridTaskHistory)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRunStatus)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private QualaLin.Visual.Controls.QualaLinGrid qualaLinGridAllTasks;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem barItemRegisterTasks;
    private DevExpress.XtraBars.BarButtonItem barItemShowHistory;
    private QualaLin.Visual.Controls.QualaLinSplitContainer qualaLinSplitContainer;
    private QualaLin.Visual.Controls.QualaLinGrid qualaLinGridTaskHistory;
    private DevExpress.XtraBars.BarListItem barItemRunTaskList;
    private DevExpress.XtraEditors.Repository.PersistentRepository gridRepository;
    private QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit repositoryItemRunStatus;
  }
}
