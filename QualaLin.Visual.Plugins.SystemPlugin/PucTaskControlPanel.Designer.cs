namespace QualaLin.Visual.Plugins.SystemPlugin
{
  partial class PucTaskControlPanel
  {
    private enum ServerStatusEnum
    {
      [System.ComponentModel.Description("A connection has not been attempted.")]
      Unknown,
      [System.ComponentModel.Description("A connection could not be made.")]
      UnableToConnect,
      [System.ComponentModel.Description("The server is not running.")]
      Stopped,
      [System.ComponentModel.Description("The server is running normally.")]
      Started
    }

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if ( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucTaskControlPanel));
      this.dockManager = new DevExpress.XtraBars.Docking.DockManager();
      this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
      this.dockPanel = new DevExpress.XtraBars.Docking.DockPanel();
      this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
      this.qualaLinTaskPane1 = new QualaLin.Visual.Controls.QualaLinTaskPane();
      this.grpTask = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
      this.linkShowActiveConnections = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.grpTaskManager = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
      this.linkChangeUserTaskManagerConnection = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.linkUserTaskManagerRegisteredTasks = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.linkUserTaskManagerRunningTasks = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.linkUserTaskManagerState = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.lblUserTaskManagerUri = new QualaLin.Visual.Controls.QualaLinLabel();
      this.picUserTaskManagerStatus = new System.Windows.Forms.PictureBox();
      this.lblUserTaskManagerHostName = new QualaLin.Visual.Controls.QualaLinLabel();
      this.grpSystemTaskManager = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
      this.linkSystemTaskManagerRegisteredTasks = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.linkSystemTaskManagerRunningTasks = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.linkSystemTaskManagerState = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.lblSystemTaskManagerUri = new QualaLin.Visual.Controls.QualaLinLabel();
      this.picSystemTaskManagerStatus = new System.Windows.Forms.PictureBox();
      this.lblSystemTaskManagerHostName = new QualaLin.Visual.Controls.QualaLinLabel();
      this.grpSystemTaskScheduler = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
      this.linkSystemTaskSchedulerScheduledTasks = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.linkSystemTaskSchedulerRegisteredTasks = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.linkSystemTaskSchedulerRunningTasks = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.linkSystemTaskSchedulerState = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.lblSystemTaskSchedulerUri = new QualaLin.Visual.Controls.QualaLinLabel();
      this.picSystemTaskSchedulerStatus = new System.Windows.Forms.PictureBox();
      this.lblSystemTaskSchedulerHostName = new QualaLin.Visual.Controls.QualaLinLabel();
      this.imageListServerStatus = new System.Windows.Forms.ImageList(this.components);
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.qualaLinTaskRunner = new QualaLin.Visual.Controls.QualaLinTaskRunner(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
      this.dockPanel.SuspendLayout();
      this.dockPanel1_Container.SuspendLayout();
      this.qualaLinTaskPane1.SuspendLayout();
      this.grpTask.SuspendLayout();
      this.grpTaskManager.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picUserTaskManagerStatus)).BeginInit();
      this.grpSystemTaskManager.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picSystemTaskManagerStatus)).BeginInit();
      this.grpSystemTaskScheduler.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picSystemTaskSchedulerStatus)).BeginInit();
      this.SuspendLayout();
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
      // barAndDockingController
      // 
      this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
      // 
      // dockPanel
      // 
      this.dockPanel.Controls.Add(this.dockPanel1_Container);
      this.dockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
      this.dockPanel.ID = new System.Guid("9b2c22d3-fdb3-4c12-9f01-b7155ba67545");
      this.dockPanel.Location = new System.Drawing.Point(492, 0);
      this.dockPanel.Name = "dockPanel";
      this.dockPanel.Size = new System.Drawing.Size(151, 580);
      this.dockPanel.Text = "Task Control Panel";
      // 
      // dockPanel1_Container
      // 
      this.dockPanel1_Container.Controls.Add(this.qualaLinTaskPane1);
      this.dockPanel1_Container.Location = new System.Drawing.Point(3, 25);
      this.dockPanel1_Container.Name = "dockPanel1_Container";
      this.dockPanel1_Container.Size = new System.Drawing.Size(145, 552);
      this.dockPanel1_Container.TabIndex = 0;
      // 
      // qualaLinTaskPane1
      // 
      this.qualaLinTaskPane1.Controls.Add(this.grpTask);
      this.qualaLinTaskPane1.Controls.Add(this.grpTaskManager);
      this.qualaLinTaskPane1.Controls.Add(this.grpSystemTaskManager);
      this.qualaLinTaskPane1.Controls.Add(this.grpSystemTaskScheduler);
      this.qualaLinTaskPane1.Location = new System.Drawing.Point(0, 0);
      this.qualaLinTaskPane1.Name = "qualaLinTaskPane1";
      this.qualaLinTaskPane1.Size = new System.Drawing.Size(145, 552);
      this.qualaLinTaskPane1.TabIndex = 0;
      // 
      // grpTask
      // 
      this.grpTask.Caption = "Miscellaneous";
      this.grpTask.Controls.Add(this.linkShowActiveConnections);
      this.grpTask.DockAndCaptionPadding.CaptionSpacing = 4;
      this.grpTask.DockAndCaptionPadding.Top = 6;
      this.grpTask.Location = new System.Drawing.Point(0, 362);
      this.grpTask.Name = "grpTask";
      this.grpTask.Size = new System.Drawing.Size(145, 61);
      this.grpTask.TabIndex = 7;
      // 
      // linkShowActiveConnections
      // 
      this.linkShowActiveConnections.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkShowActiveConnections.Location = new System.Drawing.Point(10, 26);
      this.linkShowActiveConnections.Name = "linkShowActiveConnections";
      this.linkShowActiveConnections.Size = new System.Drawing.Size(131, 14);
      this.linkShowActiveConnections.TabIndex = 20;
      this.linkShowActiveConnections.TabStop = true;
      this.linkShowActiveConnections.Text = "User Connections";
      this.linkShowActiveConnections.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkShowActiveConnections_LinkClicked);
      // 
      // grpTaskManager
      // 
      this.grpTaskManager.Caption = "User Task Manager";
      this.grpTaskManager.Controls.Add(this.linkChangeUserTaskManagerConnection);
      this.grpTaskManager.Controls.Add(this.linkUserTaskManagerRegisteredTasks);
      this.grpTaskManager.Controls.Add(this.linkUserTaskManagerRunningTasks);
      this.grpTaskManager.Controls.Add(this.linkUserTaskManagerState);
      this.grpTaskManager.Controls.Add(this.lblUserTaskManagerUri);
      this.grpTaskManager.Controls.Add(this.picUserTaskManagerStatus);
      this.grpTaskManager.Controls.Add(this.lblUserTaskManagerHostName);
      this.grpTaskManager.DockAndCaptionPadding.CaptionSpacing = 4;
      this.grpTaskManager.DockAndCaptionPadding.Top = 6;
      this.grpTaskManager.Location = new System.Drawing.Point(0, 234);
      this.grpTaskManager.Name = "grpTaskManager";
      this.grpTaskManager.Size = new System.Drawing.Size(145, 128);
      this.grpTaskManager.TabIndex = 6;
      // 
      // linkChangeUserTaskManagerConnection
      // 
      this.linkChangeUserTaskManagerConnection.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkChangeUserTaskManagerConnection.Location = new System.Drawing.Point(10, 113);
      this.linkChangeUserTaskManagerConnection.Name = "linkChangeUserTaskManagerConnection";
      this.linkChangeUserTaskManagerConnection.Size = new System.Drawing.Size(131, 14);
      this.linkChangeUserTaskManagerConnection.TabIndex = 21;
      this.linkChangeUserTaskManagerConnection.TabStop = true;
      this.linkChangeUserTaskManagerConnection.Text = "Change connection...";
      this.linkChangeUserTaskManagerConnection.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUserTaskManagerChangeConnection_LinkClicked);
      // 
      // linkUserTaskManagerRegisteredTasks
      // 
      this.linkUserTaskManagerRegisteredTasks.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkUserTaskManagerRegisteredTasks.Location = new System.Drawing.Point(10, 95);
      this.linkUserTaskManagerRegisteredTasks.Name = "linkUserTaskManagerRegisteredTasks";
      this.linkUserTaskManagerRegisteredTasks.Size = new System.Drawing.Size(131, 18);
      this.linkUserTaskManagerRegisteredTasks.TabIndex = 20;
      this.linkUserTaskManagerRegisteredTasks.TabStop = true;
      this.linkUserTaskManagerRegisteredTasks.Text = "Registered Tasks";
      this.linkUserTaskManagerRegisteredTasks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUserTaskManagerRegisteredTasks_LinkClicked);
      // 
      // linkUserTaskManagerRunningTasks
      // 
      this.linkUserTaskManagerRunningTasks.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkUserTaskManagerRunningTasks.Location = new System.Drawing.Point(10, 77);
      this.linkUserTaskManagerRunningTasks.Name = "linkUserTaskManagerRunningTasks";
      this.linkUserTaskManagerRunningTasks.Size = new System.Drawing.Size(131, 18);
      this.linkUserTaskManagerRunningTasks.TabIndex = 18;
      this.linkUserTaskManagerRunningTasks.TabStop = true;
      this.linkUserTaskManagerRunningTasks.Text = "Running Tasks";
      this.linkUserTaskManagerRunningTasks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkUserTaskManagerRunningTasks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUserTaskManagerRunningTasks_LinkClicked);
      // 
      // linkUserTaskManagerState
      // 
      this.linkUserTaskManagerState.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkUserTaskManagerState.Location = new System.Drawing.Point(10, 59);
      this.linkUserTaskManagerState.Name = "linkUserTaskManagerState";
      this.linkUserTaskManagerState.Size = new System.Drawing.Size(131, 18);
      this.linkUserTaskManagerState.TabIndex = 17;
      this.linkUserTaskManagerState.TabStop = true;
      this.linkUserTaskManagerState.Text = "Stop";
      this.linkUserTaskManagerState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkUserTaskManagerState.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkTaskManagerToggleState_LinkClicked);
      // 
      // lblUserTaskManagerUri
      // 
      this.lblUserTaskManagerUri.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblUserTaskManagerUri.IsCommentLabel = true;
      this.lblUserTaskManagerUri.LabelHeight = QualaLin.Visual.Controls.QualaLinLabelHeight.Custom;
      this.lblUserTaskManagerUri.Location = new System.Drawing.Point(10, 46);
      this.lblUserTaskManagerUri.Name = "lblUserTaskManagerUri";
      this.lblUserTaskManagerUri.Size = new System.Drawing.Size(131, 13);
      this.lblUserTaskManagerUri.TabIndex = 15;
      this.lblUserTaskManagerUri.Text = "using tcp on port:3711";
      this.lblUserTaskManagerUri.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // picUserTaskManagerStatus
      // 
      this.picUserTaskManagerStatus.ErrorImage = null;
      this.picUserTaskManagerStatus.Location = new System.Drawing.Point(12, 28);
      this.picUserTaskManagerStatus.Name = "picUserTaskManagerStatus";
      this.picUserTaskManagerStatus.Size = new System.Drawing.Size(16, 16);
      this.picUserTaskManagerStatus.TabIndex = 1;
      this.picUserTaskManagerStatus.TabStop = false;
      // 
      // lblUserTaskManagerHostName
      // 
      this.lblUserTaskManagerHostName.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblUserTaskManagerHostName.IsCommentLabel = true;
      this.lblUserTaskManagerHostName.Location = new System.Drawing.Point(10, 26);
      this.lblUserTaskManagerHostName.Name = "lblUserTaskManagerHostName";
      this.lblUserTaskManagerHostName.Size = new System.Drawing.Size(131, 20);
      this.lblUserTaskManagerHostName.TabIndex = 3;
      this.lblUserTaskManagerHostName.Text = "       WORKSTATION01";
      this.lblUserTaskManagerHostName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // grpSystemTaskManager
      // 
      this.grpSystemTaskManager.Caption = "System Task Manager";
      this.grpSystemTaskManager.Controls.Add(this.linkSystemTaskManagerRegisteredTasks);
      this.grpSystemTaskManager.Controls.Add(this.linkSystemTaskManagerRunningTasks);
      this.grpSystemTaskManager.Controls.Add(this.linkSystemTaskManagerState);
      this.grpSystemTaskManager.Controls.Add(this.lblSystemTaskManagerUri);
      this.grpSystemTaskManager.Controls.Add(this.picSystemTaskManagerStatus);
      this.grpSystemTaskManager.Controls.Add(this.lblSystemTaskManagerHostName);
      this.grpSystemTaskManager.DockAndCaptionPadding.CaptionSpacing = 4;
      this.grpSystemTaskManager.DockAndCaptionPadding.Top = 6;
      this.grpSystemTaskManager.Location = new System.Drawing.Point(0, 124);
      this.grpSystemTaskManager.Name = "grpSystemTaskManager";
      this.grpSystemTaskManager.Size = new System.Drawing.Size(145, 110);
      this.grpSystemTaskManager.TabIndex = 5;
      // 
      // linkSystemTaskManagerRegisteredTasks
      // 
      this.linkSystemTaskManagerRegisteredTasks.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkSystemTaskManagerRegisteredTasks.Location = new System.Drawing.Point(10, 95);
      this.linkSystemTaskManagerRegisteredTasks.Name = "linkSystemTaskManagerRegisteredTasks";
      this.linkSystemTaskManagerRegisteredTasks.Size = new System.Drawing.Size(131, 14);
      this.linkSystemTaskManagerRegisteredTasks.TabIndex = 18;
      this.linkSystemTaskManagerRegisteredTasks.TabStop = true;
      this.linkSystemTaskManagerRegisteredTasks.Text = "Registered Tasks";
      this.linkSystemTaskManagerRegisteredTasks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSystemTaskManagerRegisteredTasks_LinkClicked);
      // 
      // linkSystemTaskManagerRunningTasks
      // 
      this.linkSystemTaskManagerRunningTasks.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkSystemTaskManagerRunningTasks.Location = new System.Drawing.Point(10, 77);
      this.linkSystemTaskManagerRunningTasks.Name = "linkSystemTaskManagerRunningTasks";
      this.linkSystemTaskManagerRunningTasks.Size = new System.Drawing.Size(131, 18);
      this.linkSystemTaskManagerRunningTasks.TabIndex = 16;
      this.linkSystemTaskManagerRunningTasks.TabStop = true;
      this.linkSystemTaskManagerRunningTasks.Text = "Running Tasks";
      this.linkSystemTaskManagerRunningTasks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkSystemTaskManagerRunningTasks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSystemTaskManagerRunningTasks_LinkClicked);
      // 
      // linkSystemTaskManagerState
      // 
      this.linkSystemTaskManagerState.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkSystemTaskManagerState.Location = new System.Drawing.Point(10, 59);
      this.linkSystemTaskManagerState.Name = "linkSystemTaskManagerState";
      this.linkSystemTaskManagerState.Size = new System.Drawing.Size(131, 18);
      this.linkSystemTaskManagerState.TabIndex = 15;
      this.linkSystemTaskManagerState.TabStop = true;
      this.linkSystemTaskManagerState.Text = "Stop";
      this.linkSystemTaskManagerState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkSystemTaskManagerState.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSystemTaskManagerToggleState_LinkClicked);
      // 
      // lblSystemTaskManagerUri
      // 
      this.lblSystemTaskManagerUri.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblSystemTaskManagerUri.IsCommentLabel = true;
      this.lblSystemTaskManagerUri.LabelHeight = QualaLin.Visual.Controls.QualaLinLabelHeight.Custom;
      this.lblSystemTaskManagerUri.Location = new System.Drawing.Point(10, 46);
      this.lblSystemTaskManagerUri.Name = "lblSystemTaskManagerUri";
      this.lblSystemTaskManagerUri.Size = new System.Drawing.Size(131, 13);
      this.lblSystemTaskManagerUri.TabIndex = 14;
      this.lblSystemTaskManagerUri.Text = "using tcp on port:3711";
      this.lblSystemTaskManagerUri.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // picSystemTaskManagerStatus
      // 
      this.picSystemTaskManagerStatus.Location = new System.Drawing.Point(13, 28);
      this.picSystemTaskManagerStatus.Name = "picSystemTaskManagerStatus";
      this.picSystemTaskManagerStatus.Size = new System.Drawing.Size(16, 16);
      this.picSystemTaskManagerStatus.TabIndex = 11;
      this.picSystemTaskManagerStatus.TabStop = false;
      // 
      // lblSystemTaskManagerHostName
      // 
      this.lblSystemTaskManagerHostName.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblSystemTaskManagerHostName.IsCommentLabel = true;
      this.lblSystemTaskManagerHostName.Location = new System.Drawing.Point(10, 26);
      this.lblSystemTaskManagerHostName.Name = "lblSystemTaskManagerHostName";
      this.lblSystemTaskManagerHostName.Size = new System.Drawing.Size(131, 20);
      this.lblSystemTaskManagerHostName.TabIndex = 4;
      this.lblSystemTaskManagerHostName.Text = "       APPSERVER";
      this.lblSystemTaskManagerHostName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // grpSystemTaskScheduler
      // 
      this.grpSystemTaskScheduler.Caption = "System Task Scheduler";
      this.grpSystemTaskScheduler.Controls.Add(this.linkSystemTaskSchedulerScheduledTasks);
      this.grpSystemTaskScheduler.Controls.Add(this.linkSystemTaskSchedulerRegisteredTasks);
      this.grpSystemTaskScheduler.Controls.Add(this.linkSystemTaskSchedulerRunningTasks);
      this.grpSystemTaskScheduler.Controls.Add(this.linkSystemTaskSchedulerState);
      this.grpSystemTaskScheduler.Controls.Add(this.lblSystemTaskSchedulerUri);
      this.grpSystemTaskScheduler.Controls.Add(this.picSystemTaskSchedulerStatus);
      this.grpSystemTaskScheduler.Controls.Add(this.lblSystemTaskSchedulerHostName);
      this.grpSystemTaskScheduler.DockAndCaptionPadding.CaptionSpacing = 4;
      this.grpSystemTaskScheduler.DockAndCaptionPadding.Top = 6;
      this.grpSystemTaskScheduler.Location = new System.Drawing.Point(0, 0);
      this.grpSystemTaskScheduler.Name = "grpSystemTaskScheduler";
      this.grpSystemTaskScheduler.Size = new System.Drawing.Size(145, 124);
      this.grpSystemTaskScheduler.TabIndex = 4;
      // 
      // linkSystemTaskSchedulerScheduledTasks
      // 
      this.linkSystemTaskSchedulerScheduledTasks.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkSystemTaskSchedulerScheduledTasks.Location = new System.Drawing.Point(10, 105);
      this.linkSystemTaskSchedulerScheduledTasks.Name = "linkSystemTaskSchedulerScheduledTasks";
      this.linkSystemTaskSchedulerScheduledTasks.Size = new System.Drawing.Size(131, 18);
      this.linkSystemTaskSchedulerScheduledTasks.TabIndex = 20;
      this.linkSystemTaskSchedulerScheduledTasks.TabStop = true;
      this.linkSystemTaskSchedulerScheduledTasks.Text = "Scheduled Tasks";
      this.linkSystemTaskSchedulerScheduledTasks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkSystemTaskSchedulerScheduledTasks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSystemTaskSchedulerScheduledTasks_LinkClicked);
      // 
      // linkSystemTaskSchedulerRegisteredTasks
      // 
      this.linkSystemTaskSchedulerRegisteredTasks.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkSystemTaskSchedulerRegisteredTasks.Location = new System.Drawing.Point(10, 91);
      this.linkSystemTaskSchedulerRegisteredTasks.Name = "linkSystemTaskSchedulerRegisteredTasks";
      this.linkSystemTaskSchedulerRegisteredTasks.Size = new System.Drawing.Size(131, 14);
      this.linkSystemTaskSchedulerRegisteredTasks.TabIndex = 19;
      this.linkSystemTaskSchedulerRegisteredTasks.TabStop = true;
      this.linkSystemTaskSchedulerRegisteredTasks.Text = "Registered Tasks";
      this.linkSystemTaskSchedulerRegisteredTasks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSystemTaskSchedulerRegisteredTasks_LinkClicked);
      // 
      // linkSystemTaskSchedulerRunningTasks
      // 
      this.linkSystemTaskSchedulerRunningTasks.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkSystemTaskSchedulerRunningTasks.Location = new System.Drawing.Point(10, 77);
      this.linkSystemTaskSchedulerRunningTasks.Name = "linkSystemTaskSchedulerRunningTasks";
      this.linkSystemTaskSchedulerRunningTasks.Size = new System.Drawing.Size(131, 14);
      this.linkSystemTaskSchedulerRunningTasks.TabIndex = 17;
      this.linkSystemTaskSchedulerRunningTasks.TabStop = true;
      this.linkSystemTaskSchedulerRunningTasks.Text = "Running Tasks";
      this.linkSystemTaskSchedulerRunningTasks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkSystemTaskSchedulerRunningTasks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSystemTaskSchedulerRunningTasks_LinkClicked);
      // 
      // linkSystemTaskSchedulerState
      // 
      this.linkSystemTaskSchedulerState.Dock = System.Windows.Forms.DockStyle.Top;
      this.linkSystemTaskSchedulerState.Location = new System.Drawing.Point(10, 59);
      this.linkSystemTaskSchedulerState.Name = "linkSystemTaskSchedulerState";
      this.linkSystemTaskSchedulerState.Size = new System.Drawing.Size(131, 18);
      this.linkSystemTaskSchedulerState.TabIndex = 14;
      this.linkSystemTaskSchedulerState.TabStop = true;
      this.linkSystemTaskSchedulerState.Text = "Stop";
      this.linkSystemTaskSchedulerState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkSystemTaskSchedulerState.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSystemTaskSchedulerToggleState_LinkClicked);
      // 
      // lblSystemTaskSchedulerUri
      // 
      this.lblSystemTaskSchedulerUri.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblSystemTaskSchedulerUri.IsCommentLabel = true;
      this.lblSystemTaskSchedulerUri.LabelHeight = QualaLin.Visual.Controls.QualaLinLabelHeight.Custom;
      this.lblSystemTaskSchedulerUri.Location = new System.Drawing.Point(10, 46);
      this.lblSystemTaskSchedulerUri.Name = "lblSystemTaskSchedulerUri";
      this.lblSystemTaskSchedulerUri.Size = new System.Drawing.Size(131, 13);
      this.lblSystemTaskSchedulerUri.TabIndex = 13;
      this.lblSystemTaskSchedulerUri.Text = "using tcp on port:3711";
      this.lblSystemTaskSchedulerUri.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // picSystemTaskSchedulerStatus
      // 
      this.picSystemTaskSchedulerStatus.Location = new System.Drawing.Point(12, 28);
      this.picSystemTaskSchedulerStatus.Name = "picSystemTaskSchedulerStatus";
      this.picSystemTaskSchedulerStatus.Size = new System.Drawing.Size(16, 16);
      this.picSystemTaskSchedulerStatus.TabIndex = 12;
      this.picSystemTaskSchedulerStatus.TabStop = false;
      // 
      // lblSystemTaskSchedulerHostName
      // 
      this.lblSystemTaskSchedulerHostName.Dock = System.Windows.Forms.DockStyle.Top;
      this.lblSystemTaskSchedulerHostName.IsCommentLabel = true;
      this.lblSystemTaskSchedulerHostName.Location = new System.Drawing.Point(10, 26);
      this.lblSystemTaskSchedulerHostName.Name = "lblSystemTaskSchedulerHostName";
      this.lblSystemTaskSchedulerHostName.Size = new System.Drawing.Size(131, 20);
      this.lblSystemTaskSchedulerHostName.TabIndex = 4;
      this.lblSystemTaskSchedulerHostName.Text = "       APPSERVER";
      this.lblSystemTaskSchedulerHostName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // imageListServerStatus
      // 
      this.imageListServerStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListServerStatus.ImageStream")));
      this.imageListServerStatus.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListServerStatus.Images.SetKeyName(0, "ServerUnknownStatus.ico");
      this.imageListServerStatus.Images.SetKeyName(1, "ServerNoConnection.ico");
      this.imageListServerStatus.Images.SetKeyName(2, "ServerStopped.ico");
      this.imageListServerStatus.Images.SetKeyName(3, "ServerStarted.ico");
      // 
      // qualaLinTaskRunner
      // 
      this.qualaLinTaskRunner.ComponentHost = this;
      this.qualaLinTaskRunner.CustomTaskManagerUri = null;
      this.qualaLinTaskRunner.IsClearLogViewerOnStartup = false;
      this.qualaLinTaskRunner.IsConfirmTaskStartup = false;
      this.qualaLinTaskRunner.IsDisableAppHost = false;
      this.qualaLinTaskRunner.TaskCompletionHandling = QualaLin.Visual.Controls.TaskCompletionHandling.AlwaysReportCompletionState;
      this.qualaLinTaskRunner.GetTaskRequest += new QualaLin.Visual.Controls.GetTaskRequestEventHandler(this.qualaLinTaskRunner_GetTaskRequest);
      // 
      // PucTaskControlPanel
      // 
      this.Controls.Add(this.dockPanel);
      this.Name = "PucTaskControlPanel";
      this.Size = new System.Drawing.Size(643, 580);
      this.Shown += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucTaskControlPanel_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
      this.dockPanel.ResumeLayout(false);
      this.dockPanel1_Container.ResumeLayout(false);
      this.qualaLinTaskPane1.ResumeLayout(false);
      this.grpTask.ResumeLayout(false);
      this.grpTaskManager.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picUserTaskManagerStatus)).EndInit();
      this.grpSystemTaskManager.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picSystemTaskManagerStatus)).EndInit();
      this.grpSystemTaskScheduler.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picSystemTaskSchedulerStatus)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraBars.Docking.DockManager dockManager;
    private DevExpress.XtraBars.Docking.DockPanel dockPanel;
    private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
    private QualaLin.Visual.Controls.QualaLinTaskPane qualaLinTaskPane1;
    private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
    private System.Windows.Forms.ImageList imageListServerStatus;
    private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl grpTask;
    private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl grpTaskManager;
    private System.Windows.Forms.PictureBox picUserTaskManagerStatus;
    private QualaLin.Visual.Controls.QualaLinLabel lblUserTaskManagerHostName;
    private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl grpSystemTaskManager;
    private System.Windows.Forms.PictureBox picSystemTaskManagerStatus;
    private QualaLin.Visual.Controls.QualaLinLabel lblSystemTaskManagerHostName;
    private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl grpSystemTaskScheduler;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkSystemTaskSchedulerState;
    private QualaLin.Visual.Controls.QualaLinLabel lblSystemTaskSchedulerUri;
    private System.Windows.Forms.PictureBox picSystemTaskSchedulerStatus;
    private QualaLin.Visual.Controls.QualaLinLabel lblSystemTaskSchedulerHostName;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkUserTaskManagerRunningTasks;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkUserTaskManagerState;
    private QualaLin.Visual.Controls.QualaLinLabel lblUserTaskManagerUri;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkSystemTaskManagerRunningTasks;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkSystemTaskManagerState;
    private QualaLin.Visual.Controls.QualaLinLabel lblSystemTaskManagerUri;
    private System.Windows.Forms.ToolTip toolTip;
    private QualaLin.Visual.Controls.QualaLinTaskRunner qualaLinTaskRunner;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkSystemTaskManagerRegisteredTasks;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkSystemTaskSchedulerRunningTasks;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkShowActiveConnections;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkChangeUserTaskManagerConnection;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkUserTaskManagerRegisteredTasks;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkSystemTaskSchedulerScheduledTasks;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit linkSystemTaskSchedulerRegisteredTasks;
  }
}
