/*
 * Lists accounts in a grid, opens editors for them, and shows the focused account's performance in
 * a collapsible lower panel with a chart and figure labels. When the grid's focused row changes,
 * RefreshPerformanceMetrics builds a new calculator from the account's transactions and market
 * values. It then refills the period combo box, and the combo box's selection drives
 * DoShowPerformanceMetricsForCurrentPeriodSelection. That method either clears the labels and
 * shows a warning, or fills the labels and redraws the chart. The fields _calculator and _metrics
 * hold the current results; the copy button and the chart read _metrics later.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using A.BusinessObjects.PortfolioPerformanceCalculator;
using A.Components.PortfolioPerformanceCalculator;

#endregion

namespace A.Plugins.PortfolioPerformanceCalculator
{
  /// <summary>
  /// Plug-in implementation for a portfolio performance calculator.
  /// </summary>
  public class PucAccounts : PluggableUserControlBase
  {
    #region Designer

    /// <summary>
    /// Owns the bar manager, repository and docking controller created with it, and Dispose
    /// releases them through this container.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private QualaLin.Visual.Controls.QualaLinGrid qualaLinGrid;
    private DevExpress.XtraBars.BarManager barManager;
    /// <summary>
    /// Has Visibility Never, so it cannot be clicked from a bar; its handler edits with whatever
    /// editor id is stored on the grid at that moment.
    /// </summary>
    private DevExpress.XtraBars.BarButtonItem barItemEditAccountTransactionsAndMarketValues;
    private DevExpress.XtraEditors.Repository.PersistentRepository gridRepository;
    /// <summary>
    /// Bound in PucAccounts_Shown to the PerformanceTrackingId column, with Id as the stored value
    /// and Name as the displayed text.
    /// </summary>
    private QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit lkpAccountPerformanceTracking;
    private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
    private DevExpress.XtraBars.Docking.DockManager dockManager;
    private DevExpress.XtraBars.Docking.DockPanel dockPanel;
    private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
    private QualaLin.Visual.Controls.QualaLinTaskPane qualaLinTaskPane1;
    private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl qualaLinTaskPaneGroupControl1;
    private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl qualaLinTaskPaneGroupControl2;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit lnkRemoveAccount;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit lnkAddNewAccount;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit lnkEditAccountData;
    /// <summary>
    /// Panel2 holds the performance group; its Panel2Collapsed flag decides whether focus changes
    /// trigger a recalculation.
    /// </summary>
    private QualaLin.Visual.Controls.QualaLinSplitContainer qualaLinSplitContainer;
    /// <summary>
    /// A check button whose Down state is the single switch for showing or collapsing the
    /// performance panel.
    /// </summary>
    private DevExpress.XtraBars.BarButtonItem barItemShowPerformanceMetrics;
    private QualaLin.Visual.Controls.QualaLinGroupControl qualaLinGroupAccountPerformance;
    /// <summary>
    /// Hidden at design time; ShowWarningMessage docks it to Fill so it covers the chart until
    /// ShowPerformanceChart hides it.
    /// </summary>
    private System.Windows.Forms.Panel pnlWarningMessage;
    private QualaLin.Visual.Controls.QualaLinPanel qualaLinPanelFiller;
    private System.Windows.Forms.Label lblWarningMessage;
    private DevExpress.XtraCharts.ChartControl chartPerformance;
    private System.Windows.Forms.Panel pnlPerformanceDockRight;
    private System.Windows.Forms.Label lblDataRangeDescription2;
    /// <summary>
    /// Enabled only while _metrics is not null.
    /// </summary>
    private QualaLin.Visual.Controls.QualaLinButton btnCopyCashFlowsToClipboard;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label lblDataRangeDescription;
    /// <summary>
    /// Items are rebuilt for each account: "All Periods" first, then one year string per available
    /// year.
    /// </summary>
    private QualaLin.Visual.Controls.QualaLinComboBoxEdit cbReportingPeriods;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label lblTotalReturn;
    private System.Windows.Forms.Label lblAnnualReturn;
    private System.Windows.Forms.Label lblBeginningMarketValue;
    private System.Windows.Forms.Label lblMonthlylReturn;
    private System.Windows.Forms.Label lblEndingMarketValue;
    private System.Windows.Forms.Label lblGainOrLoss;
    private System.Windows.Forms.Label lblProceeds;
    private System.Windows.Forms.Label lblInvestments;
    private System.Windows.Forms.Label lblGainOrLossCaption;
    private System.Windows.Forms.Label lblProceedsCaption;
    private System.Windows.Forms.Label lblInvestmentsCaption;
    private System.Windows.Forms.Label lblEndingMarketValueCaption;
    private System.Windows.Forms.Label lblTotalReturnCaption;
    private System.Windows.Forms.Label lblAnnualReturnCaption;
    private System.Windows.Forms.Label lblBeginningMarketValueCaption;
    private System.Windows.Forms.Label lblMonthlylReturnCaption;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit lnkCopyAccount;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit lnkEditAccountSettings;
    private QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl qualaLinTaskPaneGroupControl3;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit lnkBackup;
    private QualaLin.Visual.Controls.QualaLinHyperLinkEdit lnkRestore;

    /// <summary>
    /// BeginInit and SuspendLayout calls at the start are paired with EndInit and ResumeLayout at
    /// the end, so properties are applied as one batch. The grid, link, combo and Showing/Shown
    /// handlers are also wired here, so renaming a handler means changing both places.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      QualaLin.Visual.Controls.BarManagerExtension barManagerExtension1 = new QualaLin.Visual.Controls.BarManagerExtension();
      DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
      DevExpress.XtraCharts.PaletteEntry paletteEntry1 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(206, 146, 30), System.Drawing.Color.FromArgb(239, 188, 88));
      DevExpress.XtraCharts.PaletteEntry paletteEntry2 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(102, 168, 9), System.Drawing.Color.FromArgb(146, 201, 67));
      DevExpress.XtraCharts.PaletteEntry paletteEntry3 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(200, 173, 58), System.Drawing.Color.FromArgb(200, 173, 58));
      DevExpress.XtraCharts.PaletteEntry paletteEntry4 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(200, 76, 27), System.Drawing.Color.FromArgb(200, 76, 27));
      DevExpress.XtraCharts.PaletteEntry paletteEntry5 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(119, 199, 70), System.Drawing.Color.FromArgb(144, 238, 82));
      DevExpress.XtraCharts.PaletteEntry paletteEntry6 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(152, 58, 23), System.Drawing.Color.FromArgb(187, 86, 49));
      DevExpress.XtraCharts.PaletteEntry paletteEntry7 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(0, 136, 0), System.Drawing.Color.FromArgb(30, 171, 27));
      DevExpress.XtraCharts.PaletteEntry paletteEntry8 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(158, 161, 0), System.Drawing.Color.FromArgb(196, 194, 0));
      DevExpress.XtraCharts.PaletteEntry paletteEntry9 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(55, 159, 113), System.Drawing.Color.FromArgb(72, 194, 141));
      DevExpress.XtraCharts.PaletteEntry paletteEntry10 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(206, 172, 104), System.Drawing.Color.FromArgb(236, 202, 134));
      DevExpress.XtraCharts.PaletteEntry paletteEntry11 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(115, 192, 192), System.Drawing.Color.FromArgb(132, 227, 181));
      DevExpress.XtraCharts.PaletteEntry paletteEntry12 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(234, 147, 115), System.Drawing.Color.FromArgb(255, 175, 149));
      DevExpress.XtraCharts.Palette palette1 = new DevExpress.XtraCharts.Palette(new DevExpress.XtraCharts.PaletteEntry[] {
        paletteEntry1,
        paletteEntry2,
        paletteEntry3,
        paletteEntry4,
        paletteEntry5,
        paletteEntry6,
        paletteEntry7,
        paletteEntry8,
        paletteEntry9,
        paletteEntry10,
        paletteEntry11,
        paletteEntry12});
      DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
      DevExpress.XtraCharts.StackedBarSeriesLabel stackedBarSeriesLabel1 = new DevExpress.XtraCharts.StackedBarSeriesLabel();
      DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView1 = new DevExpress.XtraCharts.StackedBarSeriesView();
      DevExpress.XtraCharts.SeriesPoint seriesPoint1 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 6, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint2 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 1, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint3 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 2, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint4 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 3, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint5 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 4, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint6 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 5, 7, 0, 0, 0, 0), new object[] { 0, -200 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint7 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 6, 7, 0, 0, 0, 0), new object[] { -200, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint8 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 7, 7, 0, 0, 0, 0), new object[] { -500, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint9 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 8, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint10 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 9, 7, 0, 0, 0, 0), new object[] { -200, -200 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint11 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 10, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint12 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 11, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint13 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 7, 0, 0, 0, 0), new object[] { -100, 0 });
      DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
      DevExpress.XtraCharts.StackedBarSeriesLabel stackedBarSeriesLabel2 = new DevExpress.XtraCharts.StackedBarSeriesLabel();
      DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView2 = new DevExpress.XtraCharts.StackedBarSeriesView();
      DevExpress.XtraCharts.SeriesPoint seriesPoint14 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 6, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint15 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 1, 7, 0, 0, 0, 0), new object[] { 100, 100 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint16 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 2, 7, 0, 0, 0, 0), new object[] { 200, 100 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint17 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 3, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint18 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 4, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint19 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 5, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint20 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 6, 7, 0, 0, 0, 0), new object[] { 200, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint21 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 7, 7, 0, 0, 0, 0), new object[] { 400, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint22 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 8, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint23 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 9, 7, 0, 0, 0, 0), new object[] { 300, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint24 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 10, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint25 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 11, 7, 0, 0, 0, 0), new object[] { 0, 0 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint26 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 7, 0, 0, 0, 0), new object[] { 100, 0 });
      DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
      DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
      DevExpress.XtraCharts.AreaSeriesView areaSeriesView1 = new DevExpress.XtraCharts.AreaSeriesView();
      DevExpress.XtraCharts.SeriesPoint seriesPoint27 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 6, 0, 0, 0, 0), new object[] { 100 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint28 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 4, 7, 0, 0, 0, 0), new object[] { 200 });
      DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
      DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
      DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
      DevExpress.XtraCharts.SeriesPoint seriesPoint29 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 2, 6, 0, 0, 0, 0), new object[] { 1000, 1000 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint30 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 4, 7, 0, 0, 0, 0), new object[] { 1000, 1000 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint31 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 7, 7, 0, 0, 0, 0), new object[] { 1300, 1000 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint32 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 10, 7, 0, 0, 0, 0), new object[] { 1100, 1300 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint33 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 7, 0, 0, 0, 0), new object[] { 1500 });
      DevExpress.XtraCharts.SeriesPoint seriesPoint34 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 1, 7, 0, 0, 0, 0), new object[] { 1100 });
      DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucAccounts));
      DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
      DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
      DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.barItemEditAccountTransactionsAndMarketValues = new DevExpress.XtraBars.BarButtonItem();
      this.barItemShowPerformanceMetrics = new DevExpress.XtraBars.BarButtonItem();
      this.qualaLinGrid = new QualaLin.Visual.Controls.QualaLinGrid();
      this.gridRepository = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
      this.lkpAccountPerformanceTracking = new QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit();
      this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
      this.dockManager = new DevExpress.XtraBars.Docking.DockManager();
      this.dockPanel = new DevExpress.XtraBars.Docking.DockPanel();
      this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
      this.qualaLinTaskPane1 = new QualaLin.Visual.Controls.QualaLinTaskPane();
      this.qualaLinTaskPaneGroupControl3 = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
      this.lnkRestore = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.lnkBackup = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.qualaLinTaskPaneGroupControl1 = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
      this.lnkEditAccountData = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.qualaLinTaskPaneGroupControl2 = new QualaLin.Visual.Controls.QualaLinTaskPaneGroupControl();
      this.lnkEditAccountSettings = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.lnkRemoveAccount = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.lnkCopyAccount = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.lnkAddNewAccount = new QualaLin.Visual.Controls.QualaLinHyperLinkEdit();
      this.qualaLinSplitContainer = new QualaLin.Visual.Controls.QualaLinSplitContainer();
      this.qualaLinGroupAccountPerformance = new QualaLin.Visual.Controls.QualaLinGroupControl();
      this.pnlWarningMessage = new System.Windows.Forms.Panel();
      this.qualaLinPanelFiller = new QualaLin.Visual.Controls.QualaLinPanel();
      this.lblWarningMessage = new System.Windows.Forms.Label();
      this.chartPerformance = new DevExpress.XtraCharts.ChartControl();
      this.pnlPerformanceDockRight = new System.Windows.Forms.Panel();
      this.lblDataRangeDescription2 = new System.Windows.Forms.Label();
      this.btnCopyCashFlowsToClipboard = new QualaLin.Visual.Controls.QualaLinButton();
      this.label4 = new System.Windows.Forms.Label();
      this.lblDataRangeDescription = new System.Windows.Forms.Label();
      this.cbReportingPeriods = new QualaLin.Visual.Controls.QualaLinComboBoxEdit();
      this.label2 = new System.Windows.Forms.Label();
      this.lblTotalReturn = new System.Windows.Forms.Label();
      this.lblAnnualReturn = new System.Windows.Forms.Label();
      this.lblBeginningMarketValue = new System.Windows.Forms.Label();
      this.lblMonthlylReturn = new System.Windows.Forms.Label();
      this.lblEndingMarketValue = new System.Windows.Forms.Label();
      this.lblGainOrLoss = new System.Windows.Forms.Label();
      this.lblProceeds = new System.Windows.Forms.Label();
      this.lblInvestments = new System.Windows.Forms.Label();
      this.lblGainOrLossCaption = new System.Windows.Forms.Label();
      this.lblProceedsCaption = new System.Windows.Forms.Label();
      this.lblInvestmentsCaption = new System.Windows.Forms.Label();
      this.lblEndingMarketValueCaption = new System.Windows.Forms.Label();
      this.lblTotalReturnCaption = new System.Windows.Forms.Label();
      this.lblAnnualReturnCaption = new System.Windows.Forms.Label();
      this.lblBeginningMarketValueCaption = new System.Windows.Forms.Label();
      this.lblMonthlylReturnCaption = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpAccountPerformanceTracking)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
      this.dockPanel.SuspendLayout();
      this.dockPanel1_Container.SuspendLayout();
      this.qualaLinTaskPane1.SuspendLayout();
      this.qualaLinTaskPaneGroupControl3.SuspendLayout();
      this.qualaLinTaskPaneGroupControl1.SuspendLayout();
      this.qualaLinTaskPaneGroupControl2.SuspendLayout();
      this.qualaLinSplitContainer.Panel1.SuspendLayout();
      this.qualaLinSplitContainer.Panel2.SuspendLayout();
      this.qualaLinSplitContainer.SuspendLayout();
      this.qualaLinGroupAccountPerformance.SuspendLayout();
      this.pnlWarningMessage.SuspendLayout();
      this.qualaLinPanelFiller.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chartPerformance)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(areaSeriesView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
      this.pnlPerformanceDockRight.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbReportingPeriods.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // barManager
      // 
      this.barManager.DockingEnabled = false;
      this.barManager.Form = this;
      this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
        this.barItemEditAccountTransactionsAndMarketValues,
        this.barItemShowPerformanceMetrics});
      this.barManager.MaxItemId = 2;
      // 
      // barItemEditAccountTransactionsAndMarketValues
      // 
      this.barItemEditAccountTransactionsAndMarketValues.Caption = "Account Settings";
      this.barItemEditAccountTransactionsAndMarketValues.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemEditAccountTransactionsAndMarketValues.Glyph")));
      this.barItemEditAccountTransactionsAndMarketValues.Id = 0;
      this.barItemEditAccountTransactionsAndMarketValues.Name = "barItemEditAccountTransactionsAndMarketValues";
      this.barItemEditAccountTransactionsAndMarketValues.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      this.barItemEditAccountTransactionsAndMarketValues.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
      this.barItemEditAccountTransactionsAndMarketValues.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemEditAccountTransactionsAndMarketValues_ItemClick);
      // 
      // barItemShowPerformanceMetrics
      // 
      this.barItemShowPerformanceMetrics.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.barItemShowPerformanceMetrics.Caption = "Show Performance";
      this.barItemShowPerformanceMetrics.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemShowPerformanceMetrics.Glyph")));
      this.barItemShowPerformanceMetrics.Id = 1;
      this.barItemShowPerformanceMetrics.Name = "barItemShowPerformanceMetrics";
      this.barItemShowPerformanceMetrics.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      this.barItemShowPerformanceMetrics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShowPerformanceMetrics_ItemClick);
      // 
      // qualaLinGrid
      // 
      this.qualaLinGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.qualaLinGrid.FocusedRowChangedRaiseEventAction = QualaLin.Visual.Controls.FocusedRowChangedRaiseEventAction.RaiseAfterElapsedTime;
      this.qualaLinGrid.GridActions.Add.Enabled = true;
      this.qualaLinGrid.GridActions.Add.Hint = "Press Ins to add a new account.";
      this.qualaLinGrid.GridActions.Edit.Enabled = true;
      this.qualaLinGrid.GridActions.Edit.Hint = "Double click row or press Enter to edit account data.";
      this.qualaLinGrid.GridActions.Edit.Click += new System.EventHandler(this.qualaLinGrid_GridActions_Edit_Click);
      this.qualaLinGrid.GridActions.Refresh.Enabled = true;
      this.qualaLinGrid.GridActions.Refresh.Hint = "Press F5 to refresh data in the grid.";
      this.qualaLinGrid.GridActions.Refresh.IsButtonVisible = true;
      this.qualaLinGrid.GridActions.Remove.Enabled = true;
      this.qualaLinGrid.GridActions.Remove.Hint = "Press Ctrl-Del to remove the account including all related transactions and market values.";
      barManagerExtension1.BarManager = this.barManager;
      barManagerExtension1.ButtonSeperator = QualaLin.Visual.Controls.ButtonSeperatorAction.BeforeThisGroup;
      this.qualaLinGrid.GridBarManagerExtensionList.Add(barManagerExtension1);
      this.qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "2f8896ad-ed7b-4aca-89e9-dc4f46da5d13";
      this.qualaLinGrid.GridEntityEditSupport.Enabled = true;
      this.qualaLinGrid.GridEntityEditSupport.RemoveMultipleEntityMessage = "Remove selected accounts?";
      this.qualaLinGrid.GridEntityEditSupport.RemoveSingleEntityMessage = "Remove this account including all related transactions and market data values?";
      this.qualaLinGrid.GridLayout.BindingName = "Accounts";
      this.qualaLinGrid.GridPrintInfo.IsLandscape = false;
      this.qualaLinGrid.Location = new System.Drawing.Point(0, 0);
      this.qualaLinGrid.Name = "qualaLinGrid";
      this.qualaLinGrid.Size = new System.Drawing.Size(695, 289);
      this.qualaLinGrid.TabIndex = 49;
      this.qualaLinGrid.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.qualaLinGrid_FocusedRowChanged);
      this.qualaLinGrid.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGrid_GetData);
      this.qualaLinGrid.GridProcessKey += new System.Windows.Forms.KeyEventHandler(this.qualaLinGrid_GridProcessKey);
      // 
      // gridRepository
      // 
      this.gridRepository.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
        this.lkpAccountPerformanceTracking});
      // 
      // lkpAccountPerformanceTracking
      // 
      this.lkpAccountPerformanceTracking.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lkpAccountPerformanceTracking.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
        new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
      this.lkpAccountPerformanceTracking.DisplayMember = "Name";
      this.lkpAccountPerformanceTracking.DropDownRows = 2;
      this.lkpAccountPerformanceTracking.Name = "lkpAccountPerformanceTracking";
      this.lkpAccountPerformanceTracking.PopupWidth = 100;
      this.lkpAccountPerformanceTracking.ValueMember = "Id";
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
      this.dockPanel.ID = new System.Guid("a2b7eb6a-4f56-4f99-a5e9-a7f8fef341f8");
      this.dockPanel.Location = new System.Drawing.Point(695, 0);
      this.dockPanel.Name = "dockPanel";
      this.dockPanel.Size = new System.Drawing.Size(95, 506);
      this.dockPanel.Text = "Manage";
      // 
      // dockPanel1_Container
      // 
      this.dockPanel1_Container.Controls.Add(this.qualaLinTaskPane1);
      this.dockPanel1_Container.Location = new System.Drawing.Point(3, 25);
      this.dockPanel1_Container.Name = "dockPanel1_Container";
      this.dockPanel1_Container.Size = new System.Drawing.Size(89, 478);
      this.dockPanel1_Container.TabIndex = 0;
      // 
      // qualaLinTaskPane1
      // 
      this.qualaLinTaskPane1.Controls.Add(this.qualaLinTaskPaneGroupControl3);
      this.qualaLinTaskPane1.Controls.Add(this.qualaLinTaskPaneGroupControl1);
      this.qualaLinTaskPane1.Controls.Add(this.qualaLinTaskPaneGroupControl2);
      this.qualaLinTaskPane1.Location = new System.Drawing.Point(0, 0);
      this.qualaLinTaskPane1.Name = "qualaLinTaskPane1";
      this.qualaLinTaskPane1.Size = new System.Drawing.Size(89, 478);
      this.qualaLinTaskPane1.TabIndex = 0;
      // 
      // qualaLinTaskPaneGroupControl3
      // 
      this.qualaLinTaskPaneGroupControl3.Caption = "Backup";
      this.qualaLinTaskPaneGroupControl3.Controls.Add(this.lnkRestore);
      this.qualaLinTaskPaneGroupControl3.Controls.Add(this.lnkBackup);
      this.qualaLinTaskPaneGroupControl3.DockAndCaptionPadding.CaptionSpacing = 4;
      this.qualaLinTaskPaneGroupControl3.DockAndCaptionPadding.Top = 6;
      this.qualaLinTaskPaneGroupControl3.Location = new System.Drawing.Point(0, 130);
      this.qualaLinTaskPaneGroupControl3.Name = "qualaLinTaskPaneGroupControl3";
      this.qualaLinTaskPaneGroupControl3.Size = new System.Drawing.Size(89, 10);
      this.qualaLinTaskPaneGroupControl3.TabIndex = 2;
      this.qualaLinTaskPaneGroupControl3.Visible = false;
      // 
      // lnkRestore
      // 
      this.lnkRestore.AutoEllipsis = true;
      this.lnkRestore.Dock = System.Windows.Forms.DockStyle.Top;
      this.lnkRestore.Location = new System.Drawing.Point(10, 40);
      this.lnkRestore.Name = "lnkRestore";
      this.lnkRestore.Size = new System.Drawing.Size(75, 14);
      this.lnkRestore.TabIndex = 4;
      this.lnkRestore.TabStop = true;
      this.lnkRestore.Text = "Restore...";
      this.lnkRestore.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRestore_LinkClicked);
      // 
      // lnkBackup
      // 
      this.lnkBackup.Dock = System.Windows.Forms.DockStyle.Top;
      this.lnkBackup.Location = new System.Drawing.Point(10, 26);
      this.lnkBackup.Name = "lnkBackup";
      this.lnkBackup.Size = new System.Drawing.Size(75, 14);
      this.lnkBackup.TabIndex = 3;
      this.lnkBackup.TabStop = true;
      this.lnkBackup.Text = "Backup...";
      this.lnkBackup.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBackup_LinkClicked);
      // 
      // qualaLinTaskPaneGroupControl1
      // 
      this.qualaLinTaskPaneGroupControl1.Caption = "Account Data";
      this.qualaLinTaskPaneGroupControl1.Controls.Add(this.lnkEditAccountData);
      this.qualaLinTaskPaneGroupControl1.DockAndCaptionPadding.CaptionSpacing = 4;
      this.qualaLinTaskPaneGroupControl1.DockAndCaptionPadding.Top = 6;
      this.qualaLinTaskPaneGroupControl1.Location = new System.Drawing.Point(0, 89);
      this.qualaLinTaskPaneGroupControl1.Name = "qualaLinTaskPaneGroupControl1";
      this.qualaLinTaskPaneGroupControl1.Size = new System.Drawing.Size(89, 41);
      this.qualaLinTaskPaneGroupControl1.TabIndex = 0;
      // 
      // lnkEditAccountData
      // 
      this.lnkEditAccountData.Dock = System.Windows.Forms.DockStyle.Top;
      this.lnkEditAccountData.Location = new System.Drawing.Point(10, 26);
      this.lnkEditAccountData.Name = "lnkEditAccountData";
      this.lnkEditAccountData.Size = new System.Drawing.Size(75, 14);
      this.lnkEditAccountData.TabIndex = 3;
      this.lnkEditAccountData.TabStop = true;
      this.lnkEditAccountData.Text = "Edit (Enter)";
      this.lnkEditAccountData.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAccountData_LinkClicked);
      // 
      // qualaLinTaskPaneGroupControl2
      // 
      this.qualaLinTaskPaneGroupControl2.Caption = "Account";
      this.qualaLinTaskPaneGroupControl2.Controls.Add(this.lnkEditAccountSettings);
      this.qualaLinTaskPaneGroupControl2.Controls.Add(this.lnkRemoveAccount);
      this.qualaLinTaskPaneGroupControl2.Controls.Add(this.lnkCopyAccount);
      this.qualaLinTaskPaneGroupControl2.Controls.Add(this.lnkAddNewAccount);
      this.qualaLinTaskPaneGroupControl2.DockAndCaptionPadding.CaptionSpacing = 4;
      this.qualaLinTaskPaneGroupControl2.DockAndCaptionPadding.Top = 6;
      this.qualaLinTaskPaneGroupControl2.Location = new System.Drawing.Point(0, 0);
      this.qualaLinTaskPaneGroupControl2.Name = "qualaLinTaskPaneGroupControl2";
      this.qualaLinTaskPaneGroupControl2.Size = new System.Drawing.Size(89, 89);
      this.qualaLinTaskPaneGroupControl2.TabIndex = 1;
      // 
      // lnkEditAccountSettings
      // 
      this.lnkEditAccountSettings.Dock = System.Windows.Forms.DockStyle.Top;
      this.lnkEditAccountSettings.Location = new System.Drawing.Point(10, 68);
      this.lnkEditAccountSettings.Name = "lnkEditAccountSettings";
      this.lnkEditAccountSettings.Size = new System.Drawing.Size(75, 19);
      this.lnkEditAccountSettings.TabIndex = 4;
      this.lnkEditAccountSettings.TabStop = true;
      this.lnkEditAccountSettings.Text = "Edit (F2)";
      this.lnkEditAccountSettings.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.lnkEditAccountSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAccountSettings_LinkClicked);
      // 
      // lnkRemoveAccount
      // 
      this.lnkRemoveAccount.Dock = System.Windows.Forms.DockStyle.Top;
      this.lnkRemoveAccount.Location = new System.Drawing.Point(10, 54);
      this.lnkRemoveAccount.Name = "lnkRemoveAccount";
      this.lnkRemoveAccount.Size = new System.Drawing.Size(75, 14);
      this.lnkRemoveAccount.TabIndex = 1;
      this.lnkRemoveAccount.TabStop = true;
      this.lnkRemoveAccount.Text = "Remove";
      this.lnkRemoveAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkRemoveAccount_LinkClicked);
      // 
      // lnkCopyAccount
      // 
      this.lnkCopyAccount.Dock = System.Windows.Forms.DockStyle.Top;
      this.lnkCopyAccount.Location = new System.Drawing.Point(10, 40);
      this.lnkCopyAccount.Name = "lnkCopyAccount";
      this.lnkCopyAccount.Size = new System.Drawing.Size(75, 14);
      this.lnkCopyAccount.TabIndex = 2;
      this.lnkCopyAccount.TabStop = true;
      this.lnkCopyAccount.Text = "Copy";
      this.lnkCopyAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCopyAccount_LinkClicked);
      // 
      // lnkAddNewAccount
      // 
      this.lnkAddNewAccount.Dock = System.Windows.Forms.DockStyle.Top;
      this.lnkAddNewAccount.Location = new System.Drawing.Point(10, 26);
      this.lnkAddNewAccount.Name = "lnkAddNewAccount";
      this.lnkAddNewAccount.Size = new System.Drawing.Size(75, 14);
      this.lnkAddNewAccount.TabIndex = 0;
      this.lnkAddNewAccount.TabStop = true;
      this.lnkAddNewAccount.Text = "Add";
      this.lnkAddNewAccount.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAddNewAccount_LinkClicked);
      // 
      // qualaLinSplitContainer
      // 
      this.qualaLinSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.qualaLinSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
      this.qualaLinSplitContainer.Location = new System.Drawing.Point(0, 0);
      this.qualaLinSplitContainer.Name = "qualaLinSplitContainer";
      this.qualaLinSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
      this.qualaLinSplitContainer.Panel1.Controls.Add(this.qualaLinGrid);
      this.qualaLinSplitContainer.Panel2.Controls.Add(this.qualaLinGroupAccountPerformance);
      this.qualaLinSplitContainer.Panel2MinSize = 132;
      this.qualaLinSplitContainer.Size = new System.Drawing.Size(695, 506);
      this.qualaLinSplitContainer.SplitterDistance = 289;
      this.qualaLinSplitContainer.SplitterStyle = QualaLin.Visual.Controls.QualaLinSplitterStyle.Solid;
      this.qualaLinSplitContainer.SplitterWidth = 3;
      this.qualaLinSplitContainer.TabIndex = 51;
      // 
      // qualaLinGroupAccountPerformance
      // 
      this.qualaLinGroupAccountPerformance.Caption = " Account Performance";
      this.qualaLinGroupAccountPerformance.Controls.Add(this.pnlWarningMessage);
      this.qualaLinGroupAccountPerformance.Controls.Add(this.chartPerformance);
      this.qualaLinGroupAccountPerformance.Controls.Add(this.pnlPerformanceDockRight);
      this.qualaLinGroupAccountPerformance.Dock = System.Windows.Forms.DockStyle.Fill;
      this.qualaLinGroupAccountPerformance.DockAndCaptionPadding.Bottom = 0;
      this.qualaLinGroupAccountPerformance.DockAndCaptionPadding.CaptionSpacing = 0;
      this.qualaLinGroupAccountPerformance.DockAndCaptionPadding.Left = 0;
      this.qualaLinGroupAccountPerformance.DockAndCaptionPadding.Right = 0;
      this.qualaLinGroupAccountPerformance.DockAndCaptionPadding.Top = 0;
      this.qualaLinGroupAccountPerformance.Location = new System.Drawing.Point(0, 0);
      this.qualaLinGroupAccountPerformance.Name = "qualaLinGroupAccountPerformance";
      this.qualaLinGroupAccountPerformance.Size = new System.Drawing.Size(695, 214);
      this.qualaLinGroupAccountPerformance.TabIndex = 8;
      // 
      // pnlWarningMessage
      // 
      this.pnlWarningMessage.Controls.Add(this.qualaLinPanelFiller);
      this.pnlWarningMessage.Location = new System.Drawing.Point(414, 163);
      this.pnlWarningMessage.Name = "pnlWarningMessage";
      this.pnlWarningMessage.Padding = new System.Windows.Forms.Padding(10);
      this.pnlWarningMessage.Size = new System.Drawing.Size(71, 45);
      this.pnlWarningMessage.TabIndex = 7;
      this.pnlWarningMessage.Visible = false;
      // 
      // qualaLinPanelFiller
      // 
      this.qualaLinPanelFiller.Controls.Add(this.lblWarningMessage);
      this.qualaLinPanelFiller.Dock = System.Windows.Forms.DockStyle.Fill;
      this.qualaLinPanelFiller.Location = new System.Drawing.Point(10, 10);
      this.qualaLinPanelFiller.Name = "qualaLinPanelFiller";
      this.qualaLinPanelFiller.Size = new System.Drawing.Size(51, 25);
      this.qualaLinPanelFiller.TabIndex = 7;
      // 
      // lblWarningMessage
      // 
      this.lblWarningMessage.BackColor = System.Drawing.Color.Transparent;
      this.lblWarningMessage.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lblWarningMessage.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
      this.lblWarningMessage.Location = new System.Drawing.Point(1, 1);
      this.lblWarningMessage.Name = "lblWarningMessage";
      this.lblWarningMessage.Size = new System.Drawing.Size(49, 23);
      this.lblWarningMessage.TabIndex = 0;
      this.lblWarningMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // chartPerformance
      // 
      this.chartPerformance.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
      this.chartPerformance.Border.Visible = false;
      xyDiagram1.AxisY.Color = System.Drawing.Color.Sienna;
      xyDiagram1.AxisY.Range.AlwaysShowZeroLevel = false;
      xyDiagram1.AxisY.Interlaced = true;
      xyDiagram1.AxisY.Tickmarks.Length = 4;
      xyDiagram1.AxisY.Tickmarks.MinorVisible = false;
      xyDiagram1.AxisY.NumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
      xyDiagram1.AxisY.NumericOptions.Precision = 0;
      xyDiagram1.AxisX.Color = System.Drawing.Color.Sienna;
      xyDiagram1.AxisX.DateTimeMeasureUnit = DevExpress.XtraCharts.DateTimeMeasurementUnit.Quarter;
      xyDiagram1.AxisX.InterlacedColor = System.Drawing.Color.White;
      xyDiagram1.AxisX.Label.Angle = 270;
      xyDiagram1.AxisX.Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      xyDiagram1.AxisX.DateTimeOptions.FormatString = "MMM yy";
      xyDiagram1.AxisX.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.QuarterAndYear;
      xyDiagram1.AxisX.Tickmarks.MinorVisible = false;
      xyDiagram1.AxisX.Title.TextColor = System.Drawing.Color.Black;
      xyDiagram1.AxisX.Title.Antialiasing = false;
      xyDiagram1.AxisX.Title.Text = "";
      xyDiagram1.AxisX.Title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      xyDiagram1.Shadow.Visible = true;
      this.chartPerformance.Diagram = xyDiagram1;
      this.chartPerformance.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chartPerformance.Legend.BackColor = System.Drawing.Color.FromArgb(247, 245, 241);
      this.chartPerformance.Location = new System.Drawing.Point(0, 18);
      this.chartPerformance.Name = "chartPerformance";
      this.chartPerformance.PaletteName = "CustomPalette";
      this.chartPerformance.PaletteRepository.Add("CustomPalette", palette1);
      series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
      series1.PointOptionsTypeName = "PointOptions";
      stackedBarSeriesLabel1.HiddenSerializableString = "to be serialized";
      stackedBarSeriesLabel1.Visible = false;
      series1.Label = stackedBarSeriesLabel1;
      stackedBarSeriesView1.Color = System.Drawing.Color.FromArgb(245, 72, 63);
      stackedBarSeriesView1.BarWidth = 0.5;
      series1.View = stackedBarSeriesView1;
      series1.Name = "Withdrawals";
      series1.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
        seriesPoint1,
        seriesPoint2,
        seriesPoint3,
        seriesPoint4,
        seriesPoint5,
        seriesPoint6,
        seriesPoint7,
        seriesPoint8,
        seriesPoint9,
        seriesPoint10,
        seriesPoint11,
        seriesPoint12,
        seriesPoint13});
      series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
      series2.PointOptionsTypeName = "PointOptions";
      stackedBarSeriesLabel2.HiddenSerializableString = "to be serialized";
      stackedBarSeriesLabel2.Visible = false;
      series2.Label = stackedBarSeriesLabel2;
      stackedBarSeriesView2.Color = System.Drawing.Color.Green;
      stackedBarSeriesView2.BarWidth = 0.5;
      series2.View = stackedBarSeriesView2;
      series2.Name = "Deposits";
      series2.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
        seriesPoint14,
        seriesPoint15,
        seriesPoint16,
        seriesPoint17,
        seriesPoint18,
        seriesPoint19,
        seriesPoint20,
        seriesPoint21,
        seriesPoint22,
        seriesPoint23,
        seriesPoint24,
        seriesPoint25,
        seriesPoint26});
      series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
      series3.PointOptionsTypeName = "PointOptions";
      pointSeriesLabel1.HiddenSerializableString = "to be serialized";
      pointSeriesLabel1.Visible = false;
      series3.Label = pointSeriesLabel1;
      areaSeriesView1.MarkerOptions.Size = 8;
      areaSeriesView1.MarkerOptions.Visible = false;
      series3.View = areaSeriesView1;
      series3.Name = "Gain/Loss";
      series3.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
        seriesPoint27,
        seriesPoint28});
      series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
      series4.PointOptionsTypeName = "PointOptions";
      pointSeriesLabel2.HiddenSerializableString = "to be serialized";
      pointSeriesLabel2.Visible = false;
      series4.Label = pointSeriesLabel2;
      lineSeriesView1.LineMarkerOptions.Size = 8;
      lineSeriesView1.Color = System.Drawing.Color.Sienna;
      series4.View = lineSeriesView1;
      series4.Name = "Market Value";
      series4.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
        seriesPoint29,
        seriesPoint30,
        seriesPoint31,
        seriesPoint32,
        seriesPoint33,
        seriesPoint34});
      this.chartPerformance.Series.AddRange(new DevExpress.XtraCharts.Series[] {
        series1,
        series2,
        series3,
        series4});
      this.chartPerformance.SeriesTemplate.PointOptionsTypeName = "PointOptions";
      this.chartPerformance.SideBySideBarDistanceFixed = 0;
      this.chartPerformance.Size = new System.Drawing.Size(509, 196);
      this.chartPerformance.TabIndex = 4;
      chartTitle1.Antialiasing = false;
      chartTitle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      chartTitle1.Text = "Account Performance";
      chartTitle1.Visible = false;
      this.chartPerformance.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
        chartTitle1});
      // 
      // pnlPerformanceDockRight
      // 
      this.pnlPerformanceDockRight.Controls.Add(this.lblDataRangeDescription2);
      this.pnlPerformanceDockRight.Controls.Add(this.btnCopyCashFlowsToClipboard);
      this.pnlPerformanceDockRight.Controls.Add(this.label4);
      this.pnlPerformanceDockRight.Controls.Add(this.lblDataRangeDescription);
      this.pnlPerformanceDockRight.Controls.Add(this.cbReportingPeriods);
      this.pnlPerformanceDockRight.Controls.Add(this.label2);
      this.pnlPerformanceDockRight.Controls.Add(this.lblTotalReturn);
      this.pnlPerformanceDockRight.Controls.Add(this.lblAnnualReturn);
      this.pnlPerformanceDockRight.Controls.Add(this.lblBeginningMarketValue);
      this.pnlPerformanceDockRight.Controls.Add(this.lblMonthlylReturn);
      this.pnlPerformanceDockRight.Controls.Add(this.lblEndingMarketValue);
      this.pnlPerformanceDockRight.Controls.Add(this.lblGainOrLoss);
      this.pnlPerformanceDockRight.Controls.Add(this.lblProceeds);
      this.pnlPerformanceDockRight.Controls.Add(this.lblInvestments);
      this.pnlPerformanceDockRight.Controls.Add(this.lblGainOrLossCaption);
      this.pnlPerformanceDockRight.Controls.Add(this.lblProceedsCaption);
      this.pnlPerformanceDockRight.Controls.Add(this.lblInvestmentsCaption);
      this.pnlPerformanceDockRight.Controls.Add(this.lblEndingMarketValueCaption);
      this.pnlPerformanceDockRight.Controls.Add(this.lblTotalReturnCaption);
      this.pnlPerformanceDockRight.Controls.Add(this.lblAnnualReturnCaption);
      this.pnlPerformanceDockRight.Controls.Add(this.lblBeginningMarketValueCaption);
      this.pnlPerformanceDockRight.Controls.Add(this.lblMonthlylReturnCaption);
      this.pnlPerformanceDockRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.pnlPerformanceDockRight.Location = new System.Drawing.Point(509, 18);
      this.pnlPerformanceDockRight.Name = "pnlPerformanceDockRight";
      this.pnlPerformanceDockRight.Size = new System.Drawing.Size(186, 196);
      this.pnlPerformanceDockRight.TabIndex = 5;
      // 
      // lblDataRangeDescription2
      // 
      this.lblDataRangeDescription2.AutoEllipsis = true;
      this.lblDataRangeDescription2.ForeColor = System.Drawing.Color.Black;
      this.lblDataRangeDescription2.Location = new System.Drawing.Point(0, 32);
      this.lblDataRangeDescription2.Name = "lblDataRangeDescription2";
      this.lblDataRangeDescription2.Size = new System.Drawing.Size(189, 15);
      this.lblDataRangeDescription2.TabIndex = 40;
      this.lblDataRangeDescription2.Text = "Dates: 12/29/2007-12/29/2007";
      this.lblDataRangeDescription2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnCopyCashFlowsToClipboard
      // 
      this.btnCopyCashFlowsToClipboard.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
      this.btnCopyCashFlowsToClipboard.ContentAlignment = QualaLin.Visual.Controls.QualaLinButtonContentAlignment.ImageCenterNoText;
      this.btnCopyCashFlowsToClipboard.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnCopyCashFlowsToClipboard.CustomImage")));
      this.btnCopyCashFlowsToClipboard.Location = new System.Drawing.Point(153, 10);
      this.btnCopyCashFlowsToClipboard.Name = "btnCopyCashFlowsToClipboard";
      this.btnCopyCashFlowsToClipboard.Size = new System.Drawing.Size(24, 20);
      superToolTip1.FixedTooltipWidth = false;
      toolTipTitleItem1.Text = "Copy Cash Flows to Clipboard";
      toolTipItem1.LeftIndent = 6;
      toolTipItem1.Text = "After copying cash flows to clipboard you can paste it to Excel and use the XIRR function to verify the results.";
      superToolTip1.Items.Add(toolTipTitleItem1);
      superToolTip1.Items.Add(toolTipItem1);
      this.btnCopyCashFlowsToClipboard.SuperTip = superToolTip1;
      this.btnCopyCashFlowsToClipboard.TabIndex = 39;
      this.btnCopyCashFlowsToClipboard.Text = " ";
      this.btnCopyCashFlowsToClipboard.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
      this.btnCopyCashFlowsToClipboard.ToolTipText = "";
      this.btnCopyCashFlowsToClipboard.Click += new System.EventHandler(this.btnCopyCashFlowsToClipboard_Click);
      // 
      // label4
      // 
      this.label4.BackColor = System.Drawing.Color.DarkGray;
      this.label4.ForeColor = System.Drawing.Color.DimGray;
      this.label4.Location = new System.Drawing.Point(0, 64);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(175, 1);
      this.label4.TabIndex = 38;
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblDataRangeDescription
      // 
      this.lblDataRangeDescription.AutoEllipsis = true;
      this.lblDataRangeDescription.ForeColor = System.Drawing.Color.Navy;
      this.lblDataRangeDescription.Location = new System.Drawing.Point(0, 47);
      this.lblDataRangeDescription.Name = "lblDataRangeDescription";
      this.lblDataRangeDescription.Size = new System.Drawing.Size(169, 15);
      this.lblDataRangeDescription.TabIndex = 37;
      this.lblDataRangeDescription.Text = "Term: 99 years 365 days";
      this.lblDataRangeDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // cbReportingPeriods
      // 
      this.cbReportingPeriods.EditValue = "Select Period...";
      this.cbReportingPeriods.Location = new System.Drawing.Point(0, 10);
      this.cbReportingPeriods.Name = "cbReportingPeriods";
      this.cbReportingPeriods.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.cbReportingPeriods.Size = new System.Drawing.Size(146, 20);
      this.cbReportingPeriods.TabIndex = 36;
      this.cbReportingPeriods.TabStop = false;
      this.cbReportingPeriods.SelectedIndexChanged += new System.EventHandler(this.cbReportingPeriods_SelectedIndexChanged);
      // 
      // label2
      // 
      this.label2.BackColor = System.Drawing.Color.DarkGray;
      this.label2.ForeColor = System.Drawing.Color.DimGray;
      this.label2.Location = new System.Drawing.Point(0, 113);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(175, 1);
      this.label2.TabIndex = 35;
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblTotalReturn
      // 
      this.lblTotalReturn.AutoEllipsis = true;
      this.lblTotalReturn.ForeColor = System.Drawing.Color.Navy;
      this.lblTotalReturn.Location = new System.Drawing.Point(103, 66);
      this.lblTotalReturn.Name = "lblTotalReturn";
      this.lblTotalReturn.Size = new System.Drawing.Size(81, 15);
      this.lblTotalReturn.TabIndex = 32;
      this.lblTotalReturn.Text = "9234.23%";
      this.lblTotalReturn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblAnnualReturn
      // 
      this.lblAnnualReturn.AutoEllipsis = true;
      this.lblAnnualReturn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblAnnualReturn.ForeColor = System.Drawing.Color.Black;
      this.lblAnnualReturn.Location = new System.Drawing.Point(103, 96);
      this.lblAnnualReturn.Name = "lblAnnualReturn";
      this.lblAnnualReturn.Size = new System.Drawing.Size(81, 15);
      this.lblAnnualReturn.TabIndex = 31;
      this.lblAnnualReturn.Text = "12.23%";
      this.lblAnnualReturn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblBeginningMarketValue
      // 
      this.lblBeginningMarketValue.AllowDrop = true;
      this.lblBeginningMarketValue.AutoEllipsis = true;
      this.lblBeginningMarketValue.ForeColor = System.Drawing.Color.Black;
      this.lblBeginningMarketValue.Location = new System.Drawing.Point(103, 115);
      this.lblBeginningMarketValue.Name = "lblBeginningMarketValue";
      this.lblBeginningMarketValue.Size = new System.Drawing.Size(81, 15);
      this.lblBeginningMarketValue.TabIndex = 30;
      this.lblBeginningMarketValue.Text = "9,999,999";
      this.lblBeginningMarketValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblMonthlylReturn
      // 
      this.lblMonthlylReturn.AutoEllipsis = true;
      this.lblMonthlylReturn.ForeColor = System.Drawing.Color.Black;
      this.lblMonthlylReturn.Location = new System.Drawing.Point(103, 81);
      this.lblMonthlylReturn.Name = "lblMonthlylReturn";
      this.lblMonthlylReturn.Size = new System.Drawing.Size(81, 15);
      this.lblMonthlylReturn.TabIndex = 29;
      this.lblMonthlylReturn.Text = "0.98%";
      this.lblMonthlylReturn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblEndingMarketValue
      // 
      this.lblEndingMarketValue.AutoEllipsis = true;
      this.lblEndingMarketValue.ForeColor = System.Drawing.Color.Black;
      this.lblEndingMarketValue.Location = new System.Drawing.Point(103, 175);
      this.lblEndingMarketValue.Name = "lblEndingMarketValue";
      this.lblEndingMarketValue.Size = new System.Drawing.Size(81, 15);
      this.lblEndingMarketValue.TabIndex = 28;
      this.lblEndingMarketValue.Text = "9,999,999";
      this.lblEndingMarketValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblGainOrLoss
      // 
      this.lblGainOrLoss.AutoEllipsis = true;
      this.lblGainOrLoss.ForeColor = System.Drawing.Color.Olive;
      this.lblGainOrLoss.Location = new System.Drawing.Point(103, 160);
      this.lblGainOrLoss.Name = "lblGainOrLoss";
      this.lblGainOrLoss.Size = new System.Drawing.Size(81, 15);
      this.lblGainOrLoss.TabIndex = 27;
      this.lblGainOrLoss.Text = "+9,999,999";
      this.lblGainOrLoss.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblProceeds
      // 
      this.lblProceeds.AutoEllipsis = true;
      this.lblProceeds.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
      this.lblProceeds.Location = new System.Drawing.Point(103, 145);
      this.lblProceeds.Name = "lblProceeds";
      this.lblProceeds.Size = new System.Drawing.Size(81, 15);
      this.lblProceeds.TabIndex = 26;
      this.lblProceeds.Text = "-9,999,999";
      this.lblProceeds.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblInvestments
      // 
      this.lblInvestments.AutoEllipsis = true;
      this.lblInvestments.ForeColor = System.Drawing.Color.Green;
      this.lblInvestments.Location = new System.Drawing.Point(103, 130);
      this.lblInvestments.Name = "lblInvestments";
      this.lblInvestments.Size = new System.Drawing.Size(81, 15);
      this.lblInvestments.TabIndex = 25;
      this.lblInvestments.Text = "+9,999,999";
      this.lblInvestments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblGainOrLossCaption
      // 
      this.lblGainOrLossCaption.ForeColor = System.Drawing.Color.Olive;
      this.lblGainOrLossCaption.Location = new System.Drawing.Point(-5, 160);
      this.lblGainOrLossCaption.Name = "lblGainOrLossCaption";
      this.lblGainOrLossCaption.Size = new System.Drawing.Size(110, 15);
      this.lblGainOrLossCaption.TabIndex = 21;
      this.lblGainOrLossCaption.Text = "Gain/Loss";
      this.lblGainOrLossCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblProceedsCaption
      // 
      this.lblProceedsCaption.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
      this.lblProceedsCaption.Location = new System.Drawing.Point(-5, 145);
      this.lblProceedsCaption.Name = "lblProceedsCaption";
      this.lblProceedsCaption.Size = new System.Drawing.Size(110, 15);
      this.lblProceedsCaption.TabIndex = 19;
      this.lblProceedsCaption.Text = "Withdrawals";
      this.lblProceedsCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblInvestmentsCaption
      // 
      this.lblInvestmentsCaption.ForeColor = System.Drawing.Color.Green;
      this.lblInvestmentsCaption.Location = new System.Drawing.Point(-5, 130);
      this.lblInvestmentsCaption.Name = "lblInvestmentsCaption";
      this.lblInvestmentsCaption.Size = new System.Drawing.Size(110, 15);
      this.lblInvestmentsCaption.TabIndex = 17;
      this.lblInvestmentsCaption.Text = "Deposits";
      this.lblInvestmentsCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblEndingMarketValueCaption
      // 
      this.lblEndingMarketValueCaption.ForeColor = System.Drawing.Color.Black;
      this.lblEndingMarketValueCaption.Location = new System.Drawing.Point(-5, 175);
      this.lblEndingMarketValueCaption.Name = "lblEndingMarketValueCaption";
      this.lblEndingMarketValueCaption.Size = new System.Drawing.Size(110, 15);
      this.lblEndingMarketValueCaption.TabIndex = 15;
      this.lblEndingMarketValueCaption.Text = "Ending Mkt Value";
      this.lblEndingMarketValueCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblTotalReturnCaption
      // 
      this.lblTotalReturnCaption.ForeColor = System.Drawing.Color.Navy;
      this.lblTotalReturnCaption.Location = new System.Drawing.Point(-5, 66);
      this.lblTotalReturnCaption.Name = "lblTotalReturnCaption";
      this.lblTotalReturnCaption.Size = new System.Drawing.Size(110, 15);
      this.lblTotalReturnCaption.TabIndex = 10;
      this.lblTotalReturnCaption.Text = "Term Total Return";
      this.lblTotalReturnCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblAnnualReturnCaption
      // 
      this.lblAnnualReturnCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblAnnualReturnCaption.ForeColor = System.Drawing.Color.Black;
      this.lblAnnualReturnCaption.Location = new System.Drawing.Point(-5, 96);
      this.lblAnnualReturnCaption.Name = "lblAnnualReturnCaption";
      this.lblAnnualReturnCaption.Size = new System.Drawing.Size(110, 15);
      this.lblAnnualReturnCaption.TabIndex = 9;
      this.lblAnnualReturnCaption.Text = "Annual Return";
      this.lblAnnualReturnCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblBeginningMarketValueCaption
      // 
      this.lblBeginningMarketValueCaption.ForeColor = System.Drawing.Color.Black;
      this.lblBeginningMarketValueCaption.Location = new System.Drawing.Point(-5, 115);
      this.lblBeginningMarketValueCaption.Name = "lblBeginningMarketValueCaption";
      this.lblBeginningMarketValueCaption.Size = new System.Drawing.Size(110, 15);
      this.lblBeginningMarketValueCaption.TabIndex = 5;
      this.lblBeginningMarketValueCaption.Text = "Beginning Mkt Value";
      this.lblBeginningMarketValueCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // lblMonthlylReturnCaption
      // 
      this.lblMonthlylReturnCaption.ForeColor = System.Drawing.Color.Black;
      this.lblMonthlylReturnCaption.Location = new System.Drawing.Point(-5, 81);
      this.lblMonthlylReturnCaption.Name = "lblMonthlylReturnCaption";
      this.lblMonthlylReturnCaption.Size = new System.Drawing.Size(110, 15);
      this.lblMonthlylReturnCaption.TabIndex = 2;
      this.lblMonthlylReturnCaption.Text = "Monthly Return";
      this.lblMonthlylReturnCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // PucAccounts
      // 
      this.Controls.Add(this.qualaLinSplitContainer);
      this.Controls.Add(this.dockPanel);
      this.Name = "PucAccounts";
      this.Size = new System.Drawing.Size(790, 506);
      this.StartFocusControl = this.qualaLinGrid;
      this.Shown += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucAccounts_Shown);
      this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucAccounts_Showing);
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.qualaLinGrid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lkpAccountPerformanceTracking)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
      this.dockPanel.ResumeLayout(false);
      this.dockPanel1_Container.ResumeLayout(false);
      this.qualaLinTaskPane1.ResumeLayout(false);
      this.qualaLinTaskPaneGroupControl3.ResumeLayout(false);
      this.qualaLinTaskPaneGroupControl1.ResumeLayout(false);
      this.qualaLinTaskPaneGroupControl2.ResumeLayout(false);
      this.qualaLinSplitContainer.Panel1.ResumeLayout(false);
      this.qualaLinSplitContainer.Panel2.ResumeLayout(false);
      this.qualaLinSplitContainer.ResumeLayout(false);
      this.qualaLinGroupAccountPerformance.ResumeLayout(false);
      this.pnlWarningMessage.ResumeLayout(false);
      this.qualaLinPanelFiller.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(areaSeriesView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chartPerformance)).EndInit();
      this.pnlPerformanceDockRight.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.cbReportingPeriods.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    /// <summary>
    /// Only builds the controls; no data is loaded until the grid is initialized in
    /// PucAccounts_Shown.
    /// </summary>
    public PucAccounts()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Child controls are disposed by the base class; the components container covers the
    /// non-control components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    private Account Account
    {
      get
      {
        // Null when no row is focused; callers that use Account members are reached only after
        // RefreshPerformanceMetrics has checked for null.
        return (Account)qualaLinGrid.GridEntityEditSupport.CurrentEntity;
      }
    }

    /// <summary>
    /// Replaced on every CalculateAndRefreshPerformanceMetrics call; the period lookup reads it
    /// only after that method has filled the combo box.
    /// </summary>
    private PerformanceCalculatorSingleAccount Calculator
    {
      get
      {
        return _calculator;
      }
    }

    /// <summary>
    /// Same object as _metrics; read by the label, chart and clipboard code.
    /// </summary>
    private PerformanceMetricsBase Metrics
    {
      get
      {
        return _metrics;
      }
    }

    /// <summary>
    /// Throws if Account is null, so this is used only on paths where an account is focused.
    /// </summary>
    private bool IsTrackTotalPerformance { get { return Account.PerformanceTracking == PerformanceTracking.TotalPerformance; } }
    /// <summary>
    /// Results for one account only; a new instance is built each time metrics are recalculated.
    /// </summary>
    private PerformanceCalculatorSingleAccount _calculator;
    /// <summary>
    /// Results for one period of the current account; null means no account, no selection or no
    /// data.
    /// </summary>
    private PerformanceMetricsBase _metrics;

    /// <summary>
    /// Sets the toggle state and the panel visibility together, so they agree from the start.
    /// </summary>
    private void PucAccounts_Showing(object aSender)
    {
      // Appearance is applied before the panel is shown for the first time.
      QualaLin.Visual.Controls.QualaLinSupport.ApplyAppearanceSettings(dockManager);

      // Just show performance metrics:
      barItemShowPerformanceMetrics.Down = true;
      ShowPerformanceMetrics(barItemShowPerformanceMetrics.Down);
    }

    /// <summary>
    /// The grid receives the host and the session; GetData later gets that session back in its
    /// event arguments.
    /// </summary>
    private void PucAccounts_Shown(object aSender)
    {
      // Initialize the grid: 
      qualaLinGrid.Initialize(this.AppHost, (EntitySession)PluginHost.DatabaseSession);
      // Bind editor for enum property:
      qualaLinGrid.BindColumnEditor(gridRepository, "PerformanceTrackingId", lkpAccountPerformanceTracking, EnumSupport.EnumToDataTable(typeof(PerformanceTracking)));
    }

    private void qualaLinGrid_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
    {
      // Each grid refresh, including F5 and RefreshData after a restore, creates a new
      // AccountManager over the event's session and loads every account.
      aEventArgs.EntitySet = new AccountManager(aEventArgs.EntitySession).GetAll();
    }

    /// <summary>
    /// Uses the designer's editor id at first, and afterwards whichever id the add, copy or
    /// settings handlers restored last.
    /// </summary>
    private void barItemEditAccountTransactionsAndMarketValues_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // Edit current account:
      qualaLinGrid.GridEntityEditSupport.EditEntity(EditMode.Edit);
    }

    private void qualaLinGrid_GridActions_Edit_Click(object sender, EventArgs e)
    {
      EditAccountData();
    }

    /// <summary>
    /// The stored editor id is changed only around this single EditEntity call. It is then set to
    /// the same id EditAccountData passes, so later EditEntity calls that rely on the stored id
    /// open that editor.
    /// </summary>
    private void lnkAddNewAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Start editing using Accounts editor:
      qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "1bac43a6-5f80-4d18-aeb5-ea002ec2b51e";
      qualaLinGrid.GridEntityEditSupport.EditEntity(EditMode.AddNew);
      // Start editing using initial editor:
      qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "69180d46-4983-4777-a3fb-7647b02c890f";

      // Returns focus to the grid so its keys (Ins, Enter, F2, Ctrl-Del) work again right after a
      // link click.
      qualaLinGrid.Focus();
    }

    private void lnkRemoveAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The grid's edit support shows the single or multiple removal message configured in the
      // designer.
      qualaLinGrid.GridEntityEditSupport.EditEntity(EditMode.Remove);
      qualaLinGrid.Focus();
    }

    /// <summary>
    /// Same id swap as adding, but in Copy mode on the focused account.
    /// </summary>
    private void lnkCopyAccount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Start editing using Accounts editor:
      qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "2f8896ad-ed7b-4aca-89e9-dc4f46da5d13";
      qualaLinGrid.GridEntityEditSupport.EditEntity(EditMode.Copy);
      // Start editing using initial editor:
      qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "69180d46-4983-4777-a3fb-7647b02c890f";

      qualaLinGrid.Focus();
    }

    private void lnkAccountSettings_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      EditAccountSettings();
    }

    private void lnkAccountData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      EditAccountData();
    }

    private void qualaLinGrid_GridProcessKey(object sender, KeyEventArgs e)
    {
      // Only a bare F2 is taken; F2 with Shift, Ctrl or Alt is passed on to the grid.
      if (e.KeyCode == Keys.F2 && e.Modifiers == Keys.None)
      {
        EditAccountSettings();
        // Consume key:
        e.Handled = true;
      }
    }

    private void qualaLinGrid_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
      // While the bottom panel is collapsed, recalculation is skipped; ShowPerformanceMetrics
      // recalculates when the panel is shown again.
      if (!qualaLinSplitContainer.Panel2Collapsed)
        RefreshPerformanceMetrics();
    }

    private void barItemShowPerformanceMetrics_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // Show / hide bottom panel:
      ShowPerformanceMetrics(barItemShowPerformanceMetrics.Down);
    }

    private void btnCopyCashFlowsToClipboard_Click(object sender, EventArgs e)
    {
      // The button can be clicked while no metrics exist, so a null check guards the copy.
      if (Metrics != null)
        Clipboard.SetDataObject(Metrics.GetCashFlowsInClipboardFormat());
    }

    /// <summary>
    /// Fires for user choices and also when CalculateAndRefreshPerformanceMetrics sets EditValue or
    /// SelectedIndex, so that method often reaches the display code through here.
    /// </summary>
    private void cbReportingPeriods_SelectedIndexChanged(object sender, EventArgs e)
    {
      DoShowPerformanceMetricsForCurrentPeriodSelection();
    }

    /// <summary>
    /// Opens the editor by a fixed id with the focused entity, without the grid's stored id; does
    /// nothing when no row is focused.
    /// </summary>
    private void EditAccountData()
    {
      if (qualaLinGrid.GridEntityEditSupport.CurrentEntity != null)
      {
        BusinessObjectIntegrator.ShowEntityEditor(this.AppHost, "69180d46-4983-4777-a3fb-7647b02c890f", qualaLinGrid.GridEntityEditSupport.CurrentEntity, true);
        qualaLinGrid.Focus();
      }
    }

    /// <summary>
    /// Shared by the settings link and the F2 key; uses the same id swap as the add and copy
    /// handlers, in Edit mode.
    /// </summary>
    private void EditAccountSettings()
    {
      // Start editing using Accounts editor:
      qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "2f8896ad-ed7b-4aca-89e9-dc4f46da5d13";
      qualaLinGrid.GridEntityEditSupport.EditEntity(EditMode.Edit);
      // Start editing using initial editor:
      qualaLinGrid.GridEntityEditSupport.EditEntityPluginGuid = "69180d46-4983-4777-a3fb-7647b02c890f";

      qualaLinGrid.Focus();
    }

    /// <summary>
    /// An empty message still shows the panel, so with no account the chart is covered by a blank
    /// panel.
    /// </summary>
    private void ShowWarningMessage(string aMessage)
    {
      lblWarningMessage.Text = aMessage;
      pnlWarningMessage.Dock = DockStyle.Fill;
      pnlWarningMessage.Visible = true;
    }

    /// <summary>
    /// Requires a focused account; it is reached only through RefreshPerformanceMetrics. The saved
    /// text lets a period carry over between accounts. For example, viewing 2008 and moving to
    /// another account that also has 2008 keeps 2008; if that year is missing, the selection falls
    /// back to All Periods.
    /// </summary>
    private void CalculateAndRefreshPerformanceMetrics()
    {
      // Store current period selection:
      string selection = cbReportingPeriods.Text;

      // A fresh calculator per call keeps figures from the previously focused account out of the
      // new results.
      _calculator = new PerformanceCalculatorSingleAccount(Account.PerformanceTracking);
      // Only an account with at least one transaction or market value gets a period list;
      // otherwise control falls through to the shared "no results" path below, which also runs
      // when the calculator yields no years.
      if (Account.Transactions.Count > 0 || Account.MarketValues.Count > 0)
      {
        // Process all transactions first:
        foreach (Transaction t in Account.Transactions)
          Calculator.AddTransaction(t.AsOfDate, (double)t.Amount);
        // Then market values:
        if (IsTrackTotalPerformance)
        {
          // Market values feed the calculator only under total tracking; in other modes only
          // transactions count, which is why the labels and captions swap sign and wording further
          // down.
          var marketValues = Account.MarketValues.GetCurrent() as Entity[];
          // GetCurrent is cast to Entity[] and each element to MarketValue before its date and
          // amount are added.
          for (int i = 0; i < marketValues.Length; i++)
          {
            var m = marketValues[i] as MarketValue;
            Calculator.AddMarketValue(m.AsOfDate, (double)m.Amount);
          }
        }
        // Update the list of periods:
        cbReportingPeriods.Properties.Items.Clear();
        // Index 0 is always "All Periods" when any year exists, so SelectedIndex = 0 below means
        // the whole term; each later entry is a year string that the period handler parses back
        // with Convert.ToInt32.
        if (Calculator.AvailableYears.Count > 0)
        {
          cbReportingPeriods.Properties.Items.Add("All Periods");
          foreach (var i in Calculator.AvailableYears)
            cbReportingPeriods.Properties.Items.Add(i.ToString());
          // Keep current selection if possible:
          if (cbReportingPeriods.Properties.Items.Contains(selection))
          {
            // Refresh metrics in case period is the same:
            if (cbReportingPeriods.Text == selection)
              DoShowPerformanceMetricsForCurrentPeriodSelection();
            else
              cbReportingPeriods.EditValue = selection;
          }
          else
            // Show metrics for all periods:
            cbReportingPeriods.SelectedIndex = 0;

          // Done with calculations and regardless of results - we have to exit:
          return;
        }
      }
      
      // No transactions or no market values - display no results message:
      cbReportingPeriods.Properties.Items.Clear();
      // Putting the placeholder back with no items leaves SelectedIndex at -1, so the next call
      // clears the metrics panel.
      cbReportingPeriods.EditValue = "Select Period...";
      // Shared "no results" path: with SelectedIndex at -1, this clears the metrics and shows an
      // empty warning.
      DoShowPerformanceMetricsForCurrentPeriodSelection();
    }

    /// <summary>
    /// Collapsing only hides the panel; _metrics and the labels keep their last values.
    /// </summary>
    private void ShowPerformanceMetrics(bool aIsVisible)
    {
      // Metrics are refreshed before the panel is expanded, so it never appears with values from a
      // previously focused account.
      if (aIsVisible)
        RefreshPerformanceMetrics();

      qualaLinSplitContainer.Panel2Collapsed = !aIsVisible;
    }

    private void RefreshPerformanceMetrics()
    {
      // No focused row: metrics are cleared and the warning panel gets an empty message.
      if (Account == null)
      {
        _metrics = null;
        // With _metrics null, the copy button is disabled and the warning text is empty.
        ResetPerformanceMetrics();
      }
      else // Get metrics based on the current account:
        CalculateAndRefreshPerformanceMetrics();
    }

    /// <summary>
    /// The Investments and Proceeds captions are not reset here, so they keep the wording from the
    /// last valid display.
    /// </summary>
    private void ResetPerformanceMetrics()
    {
      btnCopyCashFlowsToClipboard.Enabled = (_metrics != null);

      lblDataRangeDescription.Text = "Term:";
      lblDataRangeDescription2.Text = "Dates:";
      lblMonthlylReturn.Text =
      lblAnnualReturn.Text =
      lblTotalReturn.Text =
      lblBeginningMarketValue.Text =
      lblGainOrLoss.Text =
      lblProceeds.Text =
      lblInvestments.Text =
      lblEndingMarketValue.Text =
        string.Empty;

      // ShowWarningMessage docks the panel to Fill, so it covers the chart until
      // ShowPerformanceChart hides it again.
      ShowWarningMessage(_metrics == null ? string.Empty : _metrics.ErrorMessage);
    }

    /// <summary>
    /// A year entry is looked up through the calculator's indexer; for example, text "2008" is
    /// converted to 2008 and passed in.
    /// </summary>
    private void DoShowPerformanceMetricsForCurrentPeriodSelection()
    {
      // SelectedIndex is -1 when the combo holds its placeholder text with no items, e.g. right
      // after the reset in CalculateAndRefreshPerformanceMetrics, so no metrics are looked up.
      if (cbReportingPeriods.SelectedIndex == -1 || Account == null)
        // Nothing is selected:
        _metrics = null;
      else
        // Something has changed... 
        _metrics = (cbReportingPeriods.Text == "All Periods") ? Calculator.TotalPerformance : Calculator[Convert.ToInt32(cbReportingPeriods.Text)];

      // Metrics with errors are shown like missing metrics: values are cleared and the error text
      // goes to the warning panel, but the copy button stays enabled because _metrics is not null.
      if (_metrics == null || _metrics.HasErrors)
        ResetPerformanceMetrics();
      else // Refresh fields from metrics:
      {
        btnCopyCashFlowsToClipboard.Enabled = true;

        lblDataRangeDescription.Text =
          string.Format("Term: {0}", Metrics.DateRangeDescription);
        lblDataRangeDescription2.Text =
          string.Format("Dates: {0:d}-{1:d}", Metrics.DateStart, Metrics.DateFinish);
        // The P format multiplies by 100 and appends the culture's percent sign, with two decimals
        // by default; for example, 0.1223 becomes about 12.23%.
        lblTotalReturn.Text =
          string.Format("{0:P}", Metrics.TotalReturn);
        lblAnnualReturn.Text =
          string.Format("{0:P}", Metrics.AnnualReturn);
        lblMonthlylReturn.Text =
          string.Format("{0:P}", Metrics.MonthlyReturn);

        // N0 rounds to a whole number with group separators; for example, 9999999.4 becomes
        // "9,999,999" in en-US.
        lblBeginningMarketValue.Text =
          string.Format("{0:N0}", Metrics.MarketValueBeginning);
        // Custom sign format: positive 1234 gives "+1,234", negative gives "-1,234", zero gives
        // "0".
        lblGainOrLoss.Text =
          string.Format("{0:'+'#,##0;'-'#,##0;0}", Metrics.GainOrLoss);
        lblEndingMarketValue.Text =
          string.Format("{0:N0}", Metrics.MarketValueEnding);

        // Outside total tracking the two rows show the negated opposite figure, e.g. Proceeds of
        // -500 is shown as "+500" under the "Proceeds/Income" caption.
        lblInvestments.Text =
          string.Format("{0:'+'#,##0;'-'#,##0;0}", IsTrackTotalPerformance ? Metrics.Investments : -Metrics.Proceeds);
        lblProceeds.Text =
          string.Format("{0:'+'#,##0;'-'#,##0;0}", IsTrackTotalPerformance ? Metrics.Proceeds : -Metrics.Investments);

        // The chart is redrawn only for valid metrics; on the reset path it keeps its old drawing,
        // hidden behind the warning panel.
        ShowPerformanceChart();
      }
    }

    /// <summary>
    /// Runs only when metrics are valid; it sets the row captions to match the tracking mode and
    /// redraws the chart from the monthly data.
    /// </summary>
    private void ShowPerformanceChart()
    {
      // Hide warning message:
      pnlWarningMessage.Visible = false;
      // Correct captions:
      lblInvestmentsCaption.Text = IsTrackTotalPerformance ? "Deposits" : "Proceeds/Income";
      // The captions change together with the sign swap in the Investments and Proceeds labels, so
      // each row's wording matches the figure it shows.
      lblProceedsCaption.Text = IsTrackTotalPerformance ? "Withdrawals" : "Investment/Expense";
      // Update chart:
      Support.UpdateChart(chartPerformance, Metrics.MonthData, IsTrackTotalPerformance, true);
    }

    private void lnkBackup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // Nothing happens unless the user answers Yes.
      if (AppController.MessageBox.ShowQuestion("Would you like to backup your account information and account data?") == QualaLinDialogResult.Yes)
      {
        try
        {
          DatabaseBackup.Backup();
          AppController.MessageBox.ShowInformation("Data has been susscessfully backed up.");
        }
        catch (Exception ex)
        {
          // Exceptions are shown and logged instead of propagated, so a failed backup leaves the
          // control usable.
          AppController.MessageBox.ShowAndLogException(ex);
        }
      }
    }

    private void lnkRestore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (AppController.MessageBox.ShowQuestion("Would you like to restore your account information and account data from the latest backup?") == QualaLinDialogResult.Yes)
      {
        try
        {
          // The grid is reloaded only after Restore returns; if Restore throws, control goes to
          // the catch and the grid keeps its earlier rows.
          DatabaseBackup.Restore();
          // After a restore the grid is reloaded so that it shows the restored accounts.
          qualaLinGrid.RefreshData();
          AppController.MessageBox.ShowInformation("Data has been susscessfully restored.");
        }
        catch (Exception ex)
        {
          AppController.MessageBox.ShowAndLogException(ex);
        }
      }
    }
  }
}
