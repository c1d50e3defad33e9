namespace QualaLin.Visual.Plugins.SystemPlugin
{
	partial class ucRunningTasks
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
			QualaLin.Visual.Controls.BarManagerExtension barManagerExtension1 = new QualaLin.Visual.Controls.BarManagerExtension();
			QualaLin.Visual.Controls.BarManagerExtension barManagerExtension2 = new QualaLin.Visual.Controls.BarManagerExtension();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucRunningTasks));
            this.qualaLinGridRunningTasks = new QualaLin.Visual.Controls.QualaLinGrid();
            this.barManagerLeft = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barManagerRight = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barItemAbortTask = new DevExpress.XtraBars.BarButtonItem();
            this.barItemAbortAllTasks = new DevExpress.XtraBars.BarButtonItem();
            this.bgrdGetRunningTasks = new QualaLin.NonVisual.Support.BackgroundWorker(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinGridRunningTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerRight)).BeginInit();
            this.SuspendLayout();
            // 
            // qualaLinGridRunningTasks
            // 
            this.qualaLinGridRunningTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinGridRunningTasks.GridActions.Refresh.Enabled = true;
            this.qualaLinGridRunningTasks.GridActions.Refresh.IsButtonVisible = true;
            this.qualaLinGridRunningTasks.GridActions.Refresh.Click += new System.EventHandler(this.qualaLinGridRunningTasks_GridActions_Refresh_Click);
            barManagerExtension1.BarManager = this.barManagerLeft;
            barManagerExtension1.Location = QualaLin.Visual.Controls.InsertLocation.BeforeRowCountButton;
            barManagerExtension2.BarManager = this.barManagerRight;
            this.qualaLinGridRunningTasks.GridBarManagerExtensionList.Add(barManagerExtension1);
            this.qualaLinGridRunningTasks.GridBarManagerExtensionList.Add(barManagerExtension2);
            this.qualaLinGridRunningTasks.GridEntityEditSupport.EditEntityPluginGuid = "";
            this.qualaLinGridRunningTasks.GridLayout.BindingName = "System.TaskControlPanel.RunningTasks";
            this.qualaLinGridRunningTasks.GridTitle = "Running Tasks";
            this.qualaLinGridRunningTasks.Location = new System.Drawing.Point(0, 0);
            this.qualaLinGridRunningTasks.Name = "qualaLinGridRunningTasks";
            this.qualaLinGridRunningTasks.Size = new System.Drawing.Size(737, 392);
            this.qualaLinGridRunningTasks.TabIndex = 0;
            this.qualaLinGridRunningTasks.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.qualaLinGridRunningTasks_FocusedRowChanged);
            this.qualaLinGridRunningTasks.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGridRunningTasks_GetData);
            // 
            // barManagerLeft
            // 
            this.barManagerLeft.DockControls.Add(this.barDockControl1);
            this.barManagerLeft.DockControls.Add(this.barDockControl2);
            this.barManagerLeft.DockControls.Add(this.barDockControl3);
            this.barManagerLeft.DockControls.Add(this.barDockControl4);
            this.barManagerLeft.Form = this;
            this.barManagerLeft.MaxItemId = 1;
            // 
            // barManagerRight
            // 
            this.barManagerRight.DockControls.Add(this.barDockControlTop);
            this.barManagerRight.DockControls.Add(this.barDockControlBottom);
            this.barManagerRight.DockControls.Add(this.barDockControlLeft);
            this.barManagerRight.DockControls.Add(this.barDockControlRight);
            this.barManagerRight.Form = this;
            this.barManagerRight.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemAbortTask,
            this.barItemAbortAllTasks});
            this.barManagerRight.MaxItemId = 6;
            // 
            // barItemAbortTask
            // 
            this.barItemAbortTask.Caption = "Abort ";
            this.barItemAbortTask.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemAbortTask.Glyph")));
            this.barItemAbortTask.Id = 3;
            this.barItemAbortTask.Name = "barItemAbortTask";
            this.barItemAbortTask.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemAbortTask.Tag = true;
            this.barItemAbortTask.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAbortTask_ItemClick);
            // 
            // barItemAbortAllTasks
            // 
            this.barItemAbortAllTasks.Caption = "Abort All ";
            this.barItemAbortAllTasks.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemAbortAllTasks.Glyph")));
            this.barItemAbortAllTasks.Id = 4;
            this.barItemAbortAllTasks.Name = "barItemAbortAllTasks";
            this.barItemAbortAllTasks.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemAbortAllTasks.Tag = true;
            this.barItemAbortAllTasks.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAbortAllTasks_ItemClick);
            // 
            // bgrdGetRunningTasks
            // 
            this.bgrdGetRunningTasks.PerformWork += new QualaLin.NonVisual.Support.AsyncWorkerPerformWorkDelegate(this.bgrdGetRunningTasks_PerformWork);
            // 
            // ucRunningTasks
            // 
            this.Controls.Add(this.qualaLinGridRunningTasks);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucRunningTasks";
            this.Size = new System.Drawing.Size(737, 392);
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinGridRunningTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerRight)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private QualaLin.Visual.Controls.QualaLinGrid qualaLinGridRunningTasks;
        private QualaLin.NonVisual.Support.BackgroundWorker bgrdGetRunningTasks;
        private DevExpress.XtraBars.BarManager barManagerRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barItemAbortTask;
        private DevExpress.XtraBars.BarButtonItem barItemAbortAllTasks;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarManager barManagerLeft;
	}
}
