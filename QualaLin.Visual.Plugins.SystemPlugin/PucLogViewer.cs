/*
 * A dockable user control that lists application log rows in a grid, with a read-only pane below
 * it showing the focused row's Message text. When the control is shown, the grid is given its host
 * and database session and then loaded; each load raises GetData, whose handler runs one SQL query
 * and hands back the first table. The criteria check boxes and radios sit in a dock panel and only
 * enable Apply, and Apply is what reloads. The Apply button's Enabled state is the shared flag for
 * unapplied changes, and the grid's focused row drives what the preview pane and Copy show.
 * Toolbar check buttons toggle preview rows, filter to one request session, and collapse the
 * preview pane.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using QualaLin.NonVisual.Data.BusinessObjects; 
using QualaLin.NonVisual.Data.Utils; 
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraNavBar;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
  /// <summary>
  /// Relies on the base class for AppHost and PluginHost, which supply the session used in Shown
  /// and the database access used in GetData.
  /// </summary>
  public class PucLogViewer : PluggableUserControlBase
  {
        /// <summary>
        /// Source of every row shown, since its GetData event is answered by qualaLinGrid_GetData.
        /// Its FocusedRowChanged event keeps txtMessage in step with the current row.
        /// </summary>
        private QualaLin.Visual.Controls.QualaLinGrid qualaLinGrid;
        /// <summary>
        /// The five layout parameters are attached to the grid layout's BindingQueryParameters in
        /// InitializeComponent, and only the third is changed after that, by the constructor.
        /// </summary>
        QualaLin.Visual.Controls.LayoutQueryParameter layoutQueryParameter1;
        QualaLin.Visual.Controls.LayoutQueryParameter layoutQueryParameter2;
        private QualaLin.Visual.Controls.LayoutQueryParameter layoutQueryParameter3;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarButtonItem barItemMessageDetail;
        private DevExpress.XtraBars.BarButtonItem barItemTrackRequest;
        private QualaLin.Visual.Controls.QualaLinCheckEdit rbApplicationsAll;
        private QualaLin.Visual.Controls.QualaLinCheckEdit rbApplicationsCurrent;
        protected QualaLin.Visual.Controls.QualaLinButton btnApply;
        QualaLin.Visual.Controls.LayoutQueryParameter layoutQueryParameter4;
        QualaLin.Visual.Controls.LayoutQueryParameter layoutQueryParameter5;
        private QualaLin.Visual.Controls.QualaLinCheckEdit chkIsIncludeInformation;
        private QualaLin.Visual.Controls.QualaLinCheckEdit chkIsIncludeErrors;
        private QualaLin.Visual.Controls.QualaLinCheckEdit rbToday;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private QualaLin.Visual.Controls.QualaLinTaskPane qualaLinTaskPane;
        private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl qualaLinTaskPaneGroupControl1;
        private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl qualaLinTaskPaneGroupControl2;
        private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl qualaLinTaskPaneGroupControl3;
        private QualaLin.Visual.Controls.QualaLinCheckEdit rbPeriodAll;
        private QualaLin.Visual.Controls.QualaLinCheckEdit rbPeriod7Days;
        private QualaLin.Visual.Controls.QualaLinCheckEdit rbPeriod2Days;
        private QualaLin.Visual.Controls.QualaLinSplitContainer qualaLinSplitContainer;
        private DevExpress.XtraBars.BarButtonItem barItemPreviewWindow;
        private DevExpress.XtraBars.BarButtonItem barItemCopy;
        private QualaLin.Visual.Controls.QualaLinGroupControl qualaLinGroupControl1;
        /// <summary>
        /// Read-only memo that holds the focused row's Message column. It is also the text
        /// barItemCopy puts on the clipboard.
        /// </summary>
        private QualaLin.Visual.Controls.QualaLinMemoEdit txtMessage;
        private QualaLin.Visual.Controls.QualaLinCheckEdit rbPeriod14Days;

        /// <summary>
        /// Owns barManager and barAndDockingController, so disposing it in Dispose releases both.
        /// </summary>
        private Container components = null;
        
        public PucLogViewer()
        {
            InitializeComponent();
            // Replaces the "%" set in InitializeComponent with the active application's Id. It
            // must run after InitializeComponent, which would otherwise overwrite it.
            this.layoutQueryParameter3.ParameterValue = AppController.ActiveApplication.Id ;
        }

        #region Plugin Lifecycle

        /// <summary>
        /// Only the components container is disposed here; child controls are released by the base
        /// class.
        /// </summary>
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

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Sets the defaults: Errors, All applications and Last 2 Days are checked, Apply is
        /// disabled, and Preview Window starts down. Each EditValue is set before its
        /// CheckedChanged handler is attached, so these defaults do not enable Apply. Every
        /// BeginInit and SuspendLayout here is paired with an EndInit or ResumeLayout at the end.
        /// MaxItemId 7 is above the highest bar item Id, which is 6.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucLogViewer));
            QualaLin.Visual.Controls.BarManagerExtension barManagerExtension1 = new QualaLin.Visual.Controls.BarManagerExtension();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager();
            this.dockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.qualaLinTaskPane = new QualaLin.Visual.Controls.QualaLinTaskPane();
            this.btnApply = new QualaLin.Visual.Controls.QualaLinButton();
            this.qualaLinTaskPaneGroupControl1 = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
            this.chkIsIncludeInformation = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.chkIsIncludeErrors = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinTaskPaneGroupControl2 = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
            this.rbApplicationsAll = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.rbApplicationsCurrent = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.qualaLinTaskPaneGroupControl3 = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
            this.rbPeriodAll = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.rbPeriod14Days = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.rbPeriod7Days = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.rbPeriod2Days = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.rbToday = new QualaLin.Visual.Controls.QualaLinCheckEdit();
            this.barItemMessageDetail = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPreviewWindow = new DevExpress.XtraBars.BarButtonItem();
            this.barItemTrackRequest = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopy = new DevExpress.XtraBars.BarButtonItem();
            this.qualaLinGrid = new QualaLin.Visual.Controls.QualaLinGrid();
            this.layoutQueryParameter1 = new QualaLin.Visual.Controls.LayoutQueryParameter();
            this.layoutQueryParameter2 = new QualaLin.Visual.Controls.LayoutQueryParameter();
            this.layoutQueryParameter3 = new QualaLin.Visual.Controls.LayoutQueryParameter();
            this.layoutQueryParameter4 = new QualaLin.Visual.Controls.LayoutQueryParameter();
            this.layoutQueryParameter5 = new QualaLin.Visual.Controls.LayoutQueryParameter();
            this.qualaLinSplitContainer = new QualaLin.Visual.Controls.QualaLinSplitContainer();
            this.qualaLinGroupControl1 = new QualaLin.Visual.Controls.QualaLinGroupControl();
            this.txtMessage = new QualaLin.Visual.Controls.QualaLinMemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.dockPanel.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.qualaLinTaskPane.SuspendLayout();
            this.qualaLinTaskPaneGroupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsIncludeInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsIncludeInformation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsIncludeErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsIncludeErrors.Properties)).BeginInit();
            this.qualaLinTaskPaneGroupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbApplicationsAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbApplicationsAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbApplicationsCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbApplicationsCurrent.Properties)).BeginInit();
            this.qualaLinTaskPaneGroupControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriodAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriodAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod14Days)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod14Days.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod7Days)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod7Days.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod2Days)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod2Days.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbToday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbToday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).BeginInit();
            this.qualaLinSplitContainer.Panel1.SuspendLayout();
            this.qualaLinSplitContainer.Panel2.SuspendLayout();
            this.qualaLinSplitContainer.SuspendLayout();
            this.qualaLinGroupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Controller = this.barAndDockingController;
            this.barManager.DockingEnabled = false;
            this.barManager.DockManager = this.dockManager;
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemMessageDetail,
            this.barItemPreviewWindow,
            this.barItemTrackRequest,
            this.barItemCopy});
            this.barManager.MaxItemId = 7;
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            // 
            // dockManager
            // 
            this.dockManager.Controller = this.barAndDockingController;
            this.dockManager.DockingOptions.FloatOnDblClick = false;
            this.dockManager.DockingOptions.ShowCloseButton = false;
            this.dockManager.Form = this;
            this.dockManager.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanel});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "System.Windows.Forms.StatusBar"});
            // 
            // dockPanel
            // 
            this.dockPanel.Controls.Add(this.dockPanel1_Container);
            this.dockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel.ID = new System.Guid("15723ee0-9fae-476a-9a17-39bba25927a3");
            this.dockPanel.Location = new System.Drawing.Point(617, 0);
            this.dockPanel.Name = "dockPanel";
            this.dockPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dockPanel.SavedIndex = 0;
            this.dockPanel.Size = new System.Drawing.Size(121, 639);
            this.dockPanel.Text = "Log Viewer";
            this.dockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.qualaLinTaskPane);
            this.dockPanel1_Container.Location = new System.Drawing.Point(3, 25);
            this.dockPanel1_Container.MaximumSize = new System.Drawing.Size(115, 523);
            this.dockPanel1_Container.MinimumSize = new System.Drawing.Size(115, 523);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(115, 523);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // qualaLinTaskPane
            // 
            this.qualaLinTaskPane.Controls.Add(this.btnApply);
            this.qualaLinTaskPane.Controls.Add(this.qualaLinTaskPaneGroupControl1);
            this.qualaLinTaskPane.Controls.Add(this.qualaLinTaskPaneGroupControl2);
            this.qualaLinTaskPane.Controls.Add(this.qualaLinTaskPaneGroupControl3);
            this.qualaLinTaskPane.Location = new System.Drawing.Point(0, 0);
            this.qualaLinTaskPane.Name = "qualaLinTaskPane";
            this.qualaLinTaskPane.Size = new System.Drawing.Size(115, 523);
            this.qualaLinTaskPane.TabIndex = 0;
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
            this.btnApply.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnApply.CustomImage")));
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnApply.Enabled = false;
            this.btnApply.Location = new System.Drawing.Point(4, 259);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(107, 24);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = " Apply";
            this.btnApply.ToolTipText = "";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // qualaLinTaskPaneGroupControl1
            // 
            this.qualaLinTaskPaneGroupControl1.Caption = "Include Options";
            this.qualaLinTaskPaneGroupControl1.Controls.Add(this.chkIsIncludeInformation);
            this.qualaLinTaskPaneGroupControl1.Controls.Add(this.chkIsIncludeErrors);
            this.qualaLinTaskPaneGroupControl1.DockAndCaptionPadding.CaptionSpacing = 4;
            this.qualaLinTaskPaneGroupControl1.DockAndCaptionPadding.Top = 6;
            this.qualaLinTaskPaneGroupControl1.Location = new System.Drawing.Point(0, 188);
            this.qualaLinTaskPaneGroupControl1.Name = "qualaLinTaskPaneGroupControl1";
            this.qualaLinTaskPaneGroupControl1.Size = new System.Drawing.Size(115, 66);
            this.qualaLinTaskPaneGroupControl1.TabIndex = 2;
            // 
            // chkIsIncludeInformation
            // 
            this.chkIsIncludeInformation.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsIncludeInformation.Location = new System.Drawing.Point(10, 45);
            this.chkIsIncludeInformation.Name = "chkIsIncludeInformation";
            this.chkIsIncludeInformation.Properties.Caption = "Information";
            this.chkIsIncludeInformation.Size = new System.Drawing.Size(101, 19);
            this.chkIsIncludeInformation.TabIndex = 1;
            this.chkIsIncludeInformation.ToolTip = "Include informational entries";
            this.chkIsIncludeInformation.CheckedChanged += new System.EventHandler(this.chkIsIncludeInformation_CheckedChanged);
            // 
            // chkIsIncludeErrors
            // 
            this.chkIsIncludeErrors.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkIsIncludeErrors.EditValue = true;
            this.chkIsIncludeErrors.Location = new System.Drawing.Point(10, 26);
            this.chkIsIncludeErrors.Name = "chkIsIncludeErrors";
            this.chkIsIncludeErrors.Properties.Caption = "Errors";
            this.chkIsIncludeErrors.Size = new System.Drawing.Size(101, 19);
            this.chkIsIncludeErrors.TabIndex = 0;
            this.chkIsIncludeErrors.ToolTip = "Include errors";
            this.chkIsIncludeErrors.CheckedChanged += new System.EventHandler(this.chkIsIncludeErrors_CheckedChanged);
            // 
            // qualaLinTaskPaneGroupControl2
            // 
            this.qualaLinTaskPaneGroupControl2.Caption = "Applications";
            this.qualaLinTaskPaneGroupControl2.Controls.Add(this.rbApplicationsAll);
            this.qualaLinTaskPaneGroupControl2.Controls.Add(this.rbApplicationsCurrent);
            this.qualaLinTaskPaneGroupControl2.DockAndCaptionPadding.CaptionSpacing = 4;
            this.qualaLinTaskPaneGroupControl2.DockAndCaptionPadding.Top = 6;
            this.qualaLinTaskPaneGroupControl2.Location = new System.Drawing.Point(0, 123);
            this.qualaLinTaskPaneGroupControl2.Name = "qualaLinTaskPaneGroupControl2";
            this.qualaLinTaskPaneGroupControl2.Size = new System.Drawing.Size(115, 65);
            this.qualaLinTaskPaneGroupControl2.TabIndex = 1;
            // 
            // rbApplicationsAll
            // 
            this.rbApplicationsAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbApplicationsAll.EditValue = true;
            this.rbApplicationsAll.Location = new System.Drawing.Point(10, 45);
            this.rbApplicationsAll.Name = "rbApplicationsAll";
            this.rbApplicationsAll.Properties.AllowFocused = false;
            this.rbApplicationsAll.Properties.Caption = "All";
            this.rbApplicationsAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbApplicationsAll.Properties.RadioGroupIndex = 1;
            this.rbApplicationsAll.Size = new System.Drawing.Size(101, 19);
            this.rbApplicationsAll.TabIndex = 1;
            this.rbApplicationsAll.ToolTip = "All applications";
            this.rbApplicationsAll.CheckedChanged += new System.EventHandler(this.rbApplicationsAll_CheckedChanged);
            // 
            // rbApplicationsCurrent
            // 
            this.rbApplicationsCurrent.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbApplicationsCurrent.Location = new System.Drawing.Point(10, 26);
            this.rbApplicationsCurrent.Name = "rbApplicationsCurrent";
            this.rbApplicationsCurrent.Properties.AllowFocused = false;
            this.rbApplicationsCurrent.Properties.Caption = "Current";
            this.rbApplicationsCurrent.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbApplicationsCurrent.Properties.RadioGroupIndex = 1;
            this.rbApplicationsCurrent.Size = new System.Drawing.Size(101, 19);
            this.rbApplicationsCurrent.TabIndex = 0;
            this.rbApplicationsCurrent.TabStop = false;
            this.rbApplicationsCurrent.ToolTip = "Current application";
            this.rbApplicationsCurrent.CheckedChanged += new System.EventHandler(this.rbApplicationsCurrent_CheckedChanged);
            // 
            // qualaLinTaskPaneGroupControl3
            // 
            this.qualaLinTaskPaneGroupControl3.Caption = "Log Period";
            this.qualaLinTaskPaneGroupControl3.Controls.Add(this.rbPeriodAll);
            this.qualaLinTaskPaneGroupControl3.Controls.Add(this.rbPeriod14Days);
            this.qualaLinTaskPaneGroupControl3.Controls.Add(this.rbPeriod7Days);
            this.qualaLinTaskPaneGroupControl3.Controls.Add(this.rbPeriod2Days);
            this.qualaLinTaskPaneGroupControl3.Controls.Add(this.rbToday);
            this.qualaLinTaskPaneGroupControl3.DockAndCaptionPadding.CaptionSpacing = 4;
            this.qualaLinTaskPaneGroupControl3.DockAndCaptionPadding.Top = 6;
            this.qualaLinTaskPaneGroupControl3.Location = new System.Drawing.Point(0, 0);
            this.qualaLinTaskPaneGroupControl3.Name = "qualaLinTaskPaneGroupControl3";
            this.qualaLinTaskPaneGroupControl3.Size = new System.Drawing.Size(115, 123);
            this.qualaLinTaskPaneGroupControl3.TabIndex = 0;
            // 
            // rbPeriodAll
            // 
            this.rbPeriodAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbPeriodAll.Location = new System.Drawing.Point(10, 102);
            this.rbPeriodAll.Name = "rbPeriodAll";
            this.rbPeriodAll.Properties.AllowFocused = false;
            this.rbPeriodAll.Properties.Caption = "All (90 Days)";
            this.rbPeriodAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPeriodAll.Properties.RadioGroupIndex = 1;
            this.rbPeriodAll.Size = new System.Drawing.Size(101, 19);
            this.rbPeriodAll.TabIndex = 5;
            this.rbPeriodAll.TabStop = false;
            this.rbPeriodAll.ToolTip = "Show all log entries";
            this.rbPeriodAll.CheckedChanged += new System.EventHandler(this.rbPeriodAll_CheckedChanged);
            // 
            // rbPeriod14Days
            // 
            this.rbPeriod14Days.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbPeriod14Days.Location = new System.Drawing.Point(10, 83);
            this.rbPeriod14Days.Name = "rbPeriod14Days";
            this.rbPeriod14Days.Properties.AllowFocused = false;
            this.rbPeriod14Days.Properties.Caption = "Last 14 Days";
            this.rbPeriod14Days.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPeriod14Days.Properties.RadioGroupIndex = 1;
            this.rbPeriod14Days.Size = new System.Drawing.Size(101, 19);
            this.rbPeriod14Days.TabIndex = 6;
            this.rbPeriod14Days.TabStop = false;
            this.rbPeriod14Days.ToolTip = "Show log entries for the prior 14 days";
            this.rbPeriod14Days.CheckedChanged += new System.EventHandler(this.rbPeriod14Days_CheckedChanged);
            // 
            // rbPeriod7Days
            // 
            this.rbPeriod7Days.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbPeriod7Days.Location = new System.Drawing.Point(10, 64);
            this.rbPeriod7Days.Name = "rbPeriod7Days";
            this.rbPeriod7Days.Properties.AllowFocused = false;
            this.rbPeriod7Days.Properties.Caption = "Last 7 Days";
            this.rbPeriod7Days.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPeriod7Days.Properties.RadioGroupIndex = 1;
            this.rbPeriod7Days.Size = new System.Drawing.Size(101, 19);
            this.rbPeriod7Days.TabIndex = 4;
            this.rbPeriod7Days.TabStop = false;
            this.rbPeriod7Days.ToolTip = "Show log entries for the prior 7 days";
            this.rbPeriod7Days.CheckedChanged += new System.EventHandler(this.rbPeriod7Days_CheckedChanged);
            // 
            // rbPeriod2Days
            // 
            this.rbPeriod2Days.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbPeriod2Days.EditValue = true;
            this.rbPeriod2Days.Location = new System.Drawing.Point(10, 45);
            this.rbPeriod2Days.Name = "rbPeriod2Days";
            this.rbPeriod2Days.Properties.AllowFocused = false;
            this.rbPeriod2Days.Properties.Caption = "Last 2 Days";
            this.rbPeriod2Days.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbPeriod2Days.Properties.RadioGroupIndex = 1;
            this.rbPeriod2Days.Size = new System.Drawing.Size(101, 19);
            this.rbPeriod2Days.TabIndex = 3;
            this.rbPeriod2Days.ToolTip = "Show log entries for the prior 2 days";
            this.rbPeriod2Days.CheckedChanged += new System.EventHandler(this.rbPeriod2Days_CheckedChanged);
            // 
            // rbToday
            // 
            this.rbToday.Dock = System.Windows.Forms.DockStyle.Top;
            this.rbToday.Location = new System.Drawing.Point(10, 26);
            this.rbToday.Name = "rbToday";
            this.rbToday.Properties.AllowFocused = false;
            this.rbToday.Properties.Caption = "Today";
            this.rbToday.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbToday.Properties.RadioGroupIndex = 1;
            this.rbToday.Size = new System.Drawing.Size(101, 19);
            this.rbToday.TabIndex = 2;
            this.rbToday.TabStop = false;
            this.rbToday.ToolTip = "Show log entries for today";
            this.rbToday.CheckedChanged += new System.EventHandler(this.rbToday_CheckedChanged);
            // 
            // barItemMessageDetail
            // 
            this.barItemMessageDetail.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemMessageDetail.Caption = "Message Detail ";
            this.barItemMessageDetail.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemMessageDetail.Glyph")));
            this.barItemMessageDetail.Id = 1;
            this.barItemMessageDetail.Name = "barItemMessageDetail";
            this.barItemMessageDetail.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemMessageDetail.Tag = true;
            this.barItemMessageDetail.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMessageDetail_ItemClick);
            // 
            // barItemPreviewWindow
            // 
            this.barItemPreviewWindow.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemPreviewWindow.Caption = "Preview Window";
            this.barItemPreviewWindow.Down = true;
            this.barItemPreviewWindow.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemPreviewWindow.Glyph")));
            this.barItemPreviewWindow.Id = 5;
            this.barItemPreviewWindow.Name = "barItemPreviewWindow";
            this.barItemPreviewWindow.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemPreviewWindow.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPreviewWindow_DownChanged);
            // 
            // barItemTrackRequest
            // 
            this.barItemTrackRequest.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemTrackRequest.Caption = "Track Request ";
            this.barItemTrackRequest.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemTrackRequest.Glyph")));
            this.barItemTrackRequest.Id = 4;
            this.barItemTrackRequest.Name = "barItemTrackRequest";
            this.barItemTrackRequest.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemTrackRequest.Tag = true;
            this.barItemTrackRequest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemTrackRequest_ItemClick);
            // 
            // barItemCopy
            // 
            this.barItemCopy.Caption = "Copy Message";
            this.barItemCopy.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemCopy.Glyph")));
            this.barItemCopy.Id = 6;
            this.barItemCopy.Name = "barItemCopy";
            this.barItemCopy.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopy_ItemClick);
            // 
            // qualaLinGrid
            // 
            this.qualaLinGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinGrid.GridActions.Refresh.Enabled = true;
            this.qualaLinGrid.GridActions.Refresh.IsButtonVisible = true;
            barManagerExtension1.BarManager = this.barManager;
            barManagerExtension1.ButtonSeperator = QualaLin.Visual.Controls.ButtonSeperatorAction.BeforeThisGroup;
            this.qualaLinGrid.GridBarManagerExtensionList.Add(barManagerExtension1);
            this.qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "";
            this.qualaLinGrid.GridLayout.BindingName = "System.LogViewer";
            this.qualaLinGrid.GridLayout.BindingQueryParameters.AddRange(new QualaLin.Visual.Controls.LayoutQueryParameter[] {
            this.layoutQueryParameter1,
            this.layoutQueryParameter2,
            this.layoutQueryParameter3,
            this.layoutQueryParameter4,
            this.layoutQueryParameter5});
            this.qualaLinGrid.GridLayout.IsLoadDataOnInitialize = false;
            this.qualaLinGrid.GridPrintInfo.IsLandscape = false;
            this.qualaLinGrid.GridPrintInfo.ReportTitle = "Application Log";
            this.qualaLinGrid.Location = new System.Drawing.Point(0, 0);
            this.qualaLinGrid.Name = "qualaLinGrid";
            this.qualaLinGrid.Size = new System.Drawing.Size(738, 410);
            this.qualaLinGrid.TabIndex = 1;
            this.qualaLinGrid.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.qualaLinGrid_FocusedRowChanged);
            this.qualaLinGrid.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGrid_GetData);
            // 
            // layoutQueryParameter1
            // 
            this.layoutQueryParameter1.ParameterName = "@Value1";
            this.layoutQueryParameter1.ParameterValue = "0";
            // 
            // layoutQueryParameter2
            // 
            this.layoutQueryParameter2.ParameterName = "@Value2";
            this.layoutQueryParameter2.ParameterValue = "1";
            // 
            // layoutQueryParameter3
            // 
            this.layoutQueryParameter3.ParameterName = "@ApplicationName";
            this.layoutQueryParameter3.ParameterValue = "%";
            // 
            // layoutQueryParameter4
            // 
            this.layoutQueryParameter4.ParameterName = "@FromDate";
            this.layoutQueryParameter4.ParameterValue = "";
            // 
            // layoutQueryParameter5
            // 
            this.layoutQueryParameter5.ParameterName = "@ToDate";
            this.layoutQueryParameter5.ParameterValue = "";
            // 
            // qualaLinSplitContainer
            // 
            this.qualaLinSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.qualaLinSplitContainer.Name = "qualaLinSplitContainer";
            this.qualaLinSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.qualaLinSplitContainer.Panel1.Controls.Add(this.qualaLinGrid);
            this.qualaLinSplitContainer.Panel2.BackColor = System.Drawing.Color.White;
            this.qualaLinSplitContainer.Panel2.Controls.Add(this.qualaLinGroupControl1);
            this.qualaLinSplitContainer.Size = new System.Drawing.Size(738, 521);
            this.qualaLinSplitContainer.SplitterDistance = 410;
            this.qualaLinSplitContainer.SplitterStyle = QualaLin.Visual.Controls.QualaLinSplitterStyle.Solid;
            this.qualaLinSplitContainer.SplitterWidth = 3;
            this.qualaLinSplitContainer.TabIndex = 3;
            // 
            // qualaLinGroupControl1
            // 
            this.qualaLinGroupControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.qualaLinGroupControl1.Caption = "Message Detail";
            this.qualaLinGroupControl1.Controls.Add(this.txtMessage);
            this.qualaLinGroupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinGroupControl1.DockAndCaptionPadding.Bottom = 0;
            this.qualaLinGroupControl1.DockAndCaptionPadding.CaptionSpacing = 0;
            this.qualaLinGroupControl1.DockAndCaptionPadding.Left = 0;
            this.qualaLinGroupControl1.DockAndCaptionPadding.Right = 0;
            this.qualaLinGroupControl1.DockAndCaptionPadding.Top = 0;
            this.qualaLinGroupControl1.GroupControlType = QualaLin.Visual.Controls.QualaLinGroupControlType.Default;
            this.qualaLinGroupControl1.Location = new System.Drawing.Point(0, 0);
            this.qualaLinGroupControl1.Name = "qualaLinGroupControl1";
            this.qualaLinGroupControl1.Size = new System.Drawing.Size(738, 108);
            this.qualaLinGroupControl1.TabIndex = 0;
            // 
            // txtMessage
            // 
            this.txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessage.Location = new System.Drawing.Point(0, 18);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Properties.ReadOnly = true;
            this.txtMessage.Size = new System.Drawing.Size(738, 90);
            this.txtMessage.TabIndex = 1;
            // 
            // PucLogViewer
            // 
            this.Controls.Add(this.qualaLinSplitContainer);
            this.Name = "PucLogViewer";
            this.Size = new System.Drawing.Size(738, 521);
            this.StartFocusControl = this.qualaLinGrid;
            this.Shown += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucLogViewer_Shown);
            this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucLogViewer_Showing);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.dockPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.qualaLinTaskPane.ResumeLayout(false);
            this.qualaLinTaskPaneGroupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIsIncludeInformation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsIncludeInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsIncludeErrors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsIncludeErrors)).EndInit();
            this.qualaLinTaskPaneGroupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbApplicationsAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbApplicationsAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbApplicationsCurrent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbApplicationsCurrent)).EndInit();
            this.qualaLinTaskPaneGroupControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriodAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriodAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod14Days.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod14Days)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod7Days.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod7Days)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod2Days.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbPeriod2Days)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbToday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbToday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).EndInit();
            this.qualaLinSplitContainer.Panel1.ResumeLayout(false);
            this.qualaLinSplitContainer.Panel2.ResumeLayout(false);
            this.qualaLinSplitContainer.ResumeLayout(false);
            this.qualaLinGroupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtMessage.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Initialize

        void PucLogViewer_Showing(object aSender)
        {
            // Showing fires before Shown, so appearance is set before the first load.
            QualaLinSupport.ApplyAppearanceSettings(this.dockManager); 
            this.txtMessage.BorderStyle = BorderStyles.NoBorder; 
        }

        void PucLogViewer_Shown(object aSender)
        {
            // The grid loads nothing on its own because IsLoadDataOnInitialize is false.
            // Initialize must come before RefreshData so the grid has its host and session before
            // the first load.
            qualaLinGrid.Initialize(base.AppHost, PluginHost.DatabaseSession);
            RefreshData();
        }

        #endregion

        #region Message Detail

        /// <summary>
        /// Copies the Message Detail button's Down state to the view's ShowPreview, so preview rows
        /// appear only while that button is down.
        /// </summary>
        void ShowMessageDetail()
        {
            qualaLinGrid.GridView.OptionsView.ShowPreview = barItemMessageDetail.Down;
        }
        #endregion
        #region Track Request

        /// <summary>
        /// Read from the check button on every call, so no separate field can drift out of step
        /// with the toolbar.
        /// </summary>
        private bool IsTrackRequest
        {
            get { return barItemTrackRequest.Down; }
        }
        /// <summary>
        /// Follows the button's Down state. Off clears every column filter on the view, not only
        /// the session filter. On filters to the focused row's session, and with no focused row
        /// nothing changes.
        /// </summary>
        void TrackRequest()
        {
            if (!IsTrackRequest)
            {
                this.qualaLinGrid.BandedGridView.ClearColumnsFilter();
            }
            else if (qualaLinGrid.FocusedDataRow != null)
            {
                // The session filter is an exact match on the focused row's value.
                object lSessionId = qualaLinGrid.FocusedDataRow["SourceApplicationSessionId"]; 
                this.qualaLinGrid.BandedGridView.Columns["SourceApplicationSessionId"].FilterInfo = new ColumnFilterInfo(this.qualaLinGrid.BandedGridView.Columns["SourceApplicationSessionId"], lSessionId);
            }
        }
        #endregion

        #region Refresh Data

        /// <summary>
        /// The only reload path, used by Shown and by Apply. The rows come from
        /// qualaLinGrid_GetData.
        /// </summary>
        void RefreshData()
        { 
            qualaLinGrid.RefreshData();
        }
        #endregion

        #region Event Handlers

        private void barItemMessageDetail_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowMessageDetail();
        }

        private void barItemTrackRequest_ItemClick(object sender, ItemClickEventArgs e)
        {
            TrackRequest();
        }

        /// <summary>
        /// Reloads, then disables Apply until a criteria control changes again.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            RefreshData();
            // Runs after the reload, so if RefreshData throws, Apply stays enabled and the
            // criteria still count as unapplied.
            IsApplyEnabled = false;
        }

        #endregion

        #region Query Criteria

        /// <summary>
        /// The criteria handlers only enable Apply, and nothing reloads until Apply is clicked.
        /// Switching a radio fires for both the unchecked and the checked item, which is harmless
        /// here.
        /// </summary>
        private void rbPeriod2Days_CheckedChanged(object sender, EventArgs e)
        {
            IsApplyEnabled = true;
        }

        private void rbPeriod7Days_CheckedChanged(object sender, EventArgs e)
        {
            IsApplyEnabled = true;
        }

        private void rbPeriodAll_CheckedChanged(object sender, EventArgs e)
        {
            IsApplyEnabled = true;
        }

        private void rbApplicationsCurrent_CheckedChanged(object sender, EventArgs e)
        {
            IsApplyEnabled = true;
        }

        private void rbApplicationsAll_CheckedChanged(object sender, EventArgs e)
        {
            IsApplyEnabled = true;
        }

        private void chkIsIncludeErrors_CheckedChanged(object sender, EventArgs e)
        {
            IsApplyEnabled = true;
        }

        private void chkIsIncludeInformation_CheckedChanged(object sender, EventArgs e)
        {
            IsApplyEnabled = true;
        }

        private void rbPeriod14Days_CheckedChanged(object sender, EventArgs e)
        {
            IsApplyEnabled = true;
        }

        private void rbToday_CheckedChanged(object sender, EventArgs e)
        {
            IsApplyEnabled = true;
        }

        /// <summary>
        /// The Apply button's Enabled state is the only record that criteria changed since the last
        /// load.
        /// </summary>
        bool IsApplyEnabled
        {
            get { return btnApply.Enabled; }
            set { btnApply.Enabled = value; }
        }

        #endregion

        #region Preview



        private void qualaLinGrid_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {

            // A focused handle of -999999 is read as row 0, so the pane then shows the first row's
            // message.
            int lRowHandle = e.FocusedRowHandle != -999999 ? e.FocusedRowHandle : 0;
            // When no data row lies behind the handle, for example on an empty grid, the pane is
            // cleared so it never keeps the previous message.
            if (qualaLinGrid.GetDataRowByRowHandle(lRowHandle) != null)
                txtMessage.Text = qualaLinGrid.GetDataRowByRowHandle(lRowHandle)["Message"].ToString();
            else
                txtMessage.Text = string.Empty;
        }

        /// <summary>
        /// Collapses the preview pane while the button is up. Down starts true, so the pane is open
        /// at first.
        /// </summary>
        private void barItemPreviewWindow_DownChanged(object sender, ItemClickEventArgs e)
        {
            // With the button up, Panel2 is collapsed and the grid fills the whole height.
            // Pressing it again restores the split.
            qualaLinSplitContainer.Panel2Collapsed = !barItemPreviewWindow.Down;
        }
        #endregion

        #region Copy

        /// <summary>
        /// Focus and SelectAll show the copied text as selected. The clipboard receives the pane
        /// text, which is empty when no row is focused.
        /// </summary>
        private void barItemCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            txtMessage.Focus();
            txtMessage.SelectAll();
            // Sends the pane text as plain text and does not depend on the selection made above.
            Clipboard.SetData(DataFormats.Text, txtMessage.Text);
        }

        #endregion

        #region data retrieval event handlers
        /// <summary>
        /// Returns every log row, newest first by descending Id. Only the first table of the result
        /// is bound to the grid.
        /// </summary>
        private void qualaLinGrid_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
        {
            // The command text is fixed and passes no parameters to ExecuteDataSet. The rows
            // therefore come back the same whichever criteria are checked.
            DataSet lDataSet = PluginHost.AppSupportSession.GetDbAccessObject(true).ExecuteDataSet(System.Data.CommandType.Text, 
            "SELECT * FROM [QualaLin.LogData] ORDER BY Id DESC");
            // A SELECT with no matching rows still yields one empty table. The grid then shows
            // nothing, and FocusedRowChanged clears the pane.
            aEventArgs.DataTable = lDataSet.Tables[0]; 
        }
        #endregion
  }
}
