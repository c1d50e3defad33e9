using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using System.Reflection;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
	#region Class PucUserStatus - User Status Viewer Control

	public class PucUserStatus : PluggableUserControlBase
	{
		#region Module Declarations

		QualaLinGrid gridHostExceptions;
		LayoutQueryParameter layoutQueryParameter1;
		LayoutQueryParameter layoutQueryParameter2;
        LayoutQueryParameter layoutQueryParameterApplicationName;
		QualaLinGrid gridHost;
		BarButtonItem barItemShowExceptions;
		BarManager barManagerUsers;
		BarManager barManagerExceptions;
		BarButtonItem barItemMessageDetail;
        QualaLinSplitContainer splitter;
        private System.ComponentModel.IContainer components = null;
		#endregion	

		#region Constructors

		public PucUserStatus()
		{
			InitializeComponent();
		}
		#endregion

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            BarManagerExtension barManagerExtension1 = new BarManagerExtension();
            BarManagerExtension barManagerExtension2 = new BarManagerExtension();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucUserStatus));
            this.gridHostExceptions = new QualaLin.Visual.Controls.QualaLinGrid();
            this.barManagerExceptions = new DevExpress.XtraBars.BarManager(this.components);
            this.barItemMessageDetail = new DevExpress.XtraBars.BarButtonItem();
            this.layoutQueryParameter1 = new QualaLin.Visual.Controls.LayoutQueryParameter();
            this.layoutQueryParameter2 = new QualaLin.Visual.Controls.LayoutQueryParameter();
            this.gridHost = new QualaLin.Visual.Controls.QualaLinGrid();
            this.barManagerUsers = new DevExpress.XtraBars.BarManager(this.components);
            this.barItemShowExceptions = new DevExpress.XtraBars.BarButtonItem();
            this.layoutQueryParameterApplicationName = new QualaLin.Visual.Controls.LayoutQueryParameter();
            this.splitter = new QualaLin.Visual.Controls.QualaLinSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.gridHostExceptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerExceptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHost)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerUsers)).BeginInit();
            ((System.Windows.Forms.SplitContainer)(this.splitter)).Panel1.SuspendLayout();
            ((System.Windows.Forms.SplitContainer)(this.splitter)).Panel2.SuspendLayout();
            ((System.Windows.Forms.SplitContainer)(this.splitter)).SuspendLayout();
            this.SuspendLayout();
            // 
            // gridHostExceptions
            // 
            this.gridHostExceptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHostExceptions.GridActions.Refresh.Enabled = true;
            this.gridHostExceptions.GridActions.Refresh.IsButtonVisible = true;
            this.gridHostExceptions.GridActions.Refresh.Click += new System.EventHandler(this.gridHostExceptions_GridActions_Refresh_Click);
            barManagerExtension1.BarManager = this.barManagerExceptions;
            this.gridHostExceptions.GridBarManagerExtensionList.Add(barManagerExtension1);
            this.gridHostExceptions.GridLayout.BindingName = "System.UserExceptions";
            this.gridHostExceptions.GridLayout.BindingQueryParameters.AddRange(new QualaLin.Visual.Controls.LayoutQueryParameter[] {
            this.layoutQueryParameter1,
            this.layoutQueryParameter2});
            this.gridHostExceptions.GridLayout.DataSupplier = QualaLin.BusinessObjects.General.DataSupplierEnum.Binding;
            this.gridHostExceptions.GridLayout.IsLoadDataOnInitialize = false;
            this.gridHostExceptions.GridPrintInfo.ReportTitle = "Exceptions";
            this.gridHostExceptions.GridTitle = "Exceptions";
            this.gridHostExceptions.Location = new System.Drawing.Point(0, 0);
            this.gridHostExceptions.Name = "gridHostExceptions";
            this.gridHostExceptions.Size = new System.Drawing.Size(638, 214);
            this.gridHostExceptions.TabIndex = 2;
            // 
            // barManagerExceptions
            // 
            this.barManagerExceptions.DockingEnabled = false;
            this.barManagerExceptions.Form = this;
            this.barManagerExceptions.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemMessageDetail});
            this.barManagerExceptions.MaxItemId = 1;
            // 
            // barItemMessageDetail
            // 
            this.barItemMessageDetail.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemMessageDetail.Caption = "Message Detail ";
            this.barItemMessageDetail.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemMessageDetail.Glyph")));
            this.barItemMessageDetail.Id = 0;
            this.barItemMessageDetail.Name = "barItemMessageDetail";
            this.barItemMessageDetail.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemMessageDetail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMessageDetail_ItemClick);
            // 
            // layoutQueryParameter1
            // 
            this.layoutQueryParameter1.ParameterName = "@UserName";
            this.layoutQueryParameter1.ParameterValue = "<None>";
            // 
            // layoutQueryParameter2
            // 
            this.layoutQueryParameter2.ParameterName = "@ApplicationName";
            this.layoutQueryParameter2.ParameterValue = "<None>";
            // 
            // gridHost
            // 
            this.gridHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHost.FocusedRowChangedRaiseEventAction = QualaLin.Visual.Controls.FocusedRowChangedRaiseEventAction.RaiseAlways;
            this.gridHost.GridActions.Refresh.Enabled = true;
            this.gridHost.GridActions.Refresh.IsButtonVisible = true;
            barManagerExtension2.BarManager = this.barManagerUsers;
            this.gridHost.GridBarManagerExtensionList.Add(barManagerExtension2);
            this.gridHost.GridEntityEditSupport.EditEntityPluginGuid = "";
            this.gridHost.GridLayout.BindingName = "System.UserStatus";
            this.gridHost.GridLayout.BindingQueryParameters.AddRange(new QualaLin.Visual.Controls.LayoutQueryParameter[] {
            this.layoutQueryParameterApplicationName});
            this.gridHost.GridLayout.DataSupplier = QualaLin.BusinessObjects.General.DataSupplierEnum.Binding;
            this.gridHost.GridPrintInfo.ReportTitle = "Users";
            this.gridHost.GridTitle = "Users";
            this.gridHost.Location = new System.Drawing.Point(0, 0);
            this.gridHost.Name = "gridHost";
            this.gridHost.Size = new System.Drawing.Size(638, 217);
            this.gridHost.TabIndex = 4;
            this.gridHost.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridHost_FocusedRowChanged);
            // 
            // barManagerUsers
            // 
            this.barManagerUsers.DockingEnabled = false;
            this.barManagerUsers.Form = this;
            this.barManagerUsers.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemShowExceptions});
            this.barManagerUsers.MaxItemId = 1;
            // 
            // barItemShowExceptions
            // 
            this.barItemShowExceptions.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemShowExceptions.Caption = "Show Exceptions ";
            this.barItemShowExceptions.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemShowExceptions.Glyph")));
            this.barItemShowExceptions.Id = 0;
            this.barItemShowExceptions.Name = "barItemShowExceptions";
            this.barItemShowExceptions.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemShowExceptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShowExceptions_ItemClick);
            // 
            // layoutQueryParameterApplicationName
            // 
            this.layoutQueryParameterApplicationName.ParameterName = "@ApplicationName";
            this.layoutQueryParameterApplicationName.ParameterValue = "<None>";
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitter.Location = new System.Drawing.Point(0, 0);
            this.splitter.Name = "splitter";
            this.splitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitter.Panel1
            // 
            this.splitter.Panel1.Controls.Add(this.gridHost);
            // 
            // splitter.Panel2
            // 
            this.splitter.Panel2.Controls.Add(this.gridHostExceptions);
            this.splitter.Size = new System.Drawing.Size(638, 434);
            this.splitter.SplitterDistance = 217;
            this.splitter.SplitterStyle = QualaLin.Visual.Controls.QualaLinSplitterStyle.Solid;
            this.splitter.SplitterWidth = 3;
            this.splitter.TabIndex = 5;
            // 
            // PucUserStatus
            // 
            this.Controls.Add(this.splitter);
            this.Name = "PucUserStatus";
            this.Size = new System.Drawing.Size(638, 434);
            this.StartFocusControl = this.gridHost;
            this.Shown += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucUserStatus_Shown);
            this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucUserStatus_Showing);
            ((System.ComponentModel.ISupportInitialize)(this.gridHostExceptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerExceptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHost)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerUsers)).EndInit();
            ((System.Windows.Forms.SplitContainer)(this.splitter)).Panel1.ResumeLayout(false);
            ((System.Windows.Forms.SplitContainer)(this.splitter)).Panel2.ResumeLayout(false);
            ((System.Windows.Forms.SplitContainer)(this.splitter)).ResumeLayout(false);
            this.ResumeLayout(false);

		}
		
		#endregion

		#region Event Handling - Events of PucUserStatus

		private void PucUserStatus_Shown(object aSender)
		{
            layoutQueryParameterApplicationName.ParameterValue = AppController.ActiveApplication.Id;
			gridHost.Initialize(this.AppHost, PluginHost.DatabaseSession);
			gridHostExceptions.Initialize(this.AppHost, PluginHost.DatabaseSession);

			barItemShowExceptions.Down = false;
			barItemMessageDetail.Down = false;
		}

		private void barItemShowExceptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			IsShowExceptions = barItemShowExceptions.Down;
		}

		private void gridHost_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			if (IsShowExceptions)
				LoadExceptionData();
		}

        private void LoadExceptionData()
        {
            layoutQueryParameter1.ParameterValue = gridHost.FocusedDataRow["LoginName"].ToString();
			layoutQueryParameter2.ParameterValue = AppController.ActiveApplication.Id;
            gridHostExceptions.RefreshData();
        }

		#endregion

		#region Module Methods

		void ShowMessageDetail()
		{
			gridHostExceptions.GridView.OptionsView.ShowPreview = barItemMessageDetail.Down;
		}

		#endregion

        private void gridHostExceptions_GridActions_Refresh_Click(object sender, EventArgs e)
        {
            LoadExceptionData();
        }

        private void barItemMessageDetail_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowMessageDetail();
        }

        void PucUserStatus_Showing(object aSender)
        {
            this.IsShowExceptions = false;
        }

        bool IsShowExceptions
            {
            get
            {
                return !splitter.Panel2Collapsed;
            }
            set
            {
                splitter.Panel2Collapsed = !value;
                if (value)
                    LoadExceptionData();
            }
        }
    }
	#endregion
}
