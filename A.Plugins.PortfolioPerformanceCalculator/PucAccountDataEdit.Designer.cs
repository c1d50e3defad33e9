namespace A.Plugins.PortfolioPerformanceCalculator
{
	partial class PucAccountDataEdit
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucAccountDataEdit));
			DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
			DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
			QualaLin.Visual.Controls.BarManagerExtension barManagerExtension1 = new QualaLin.Visual.Controls.BarManagerExtension();
			QualaLin.Visual.Controls.BarManagerExtension barManagerExtension2 = new QualaLin.Visual.Controls.BarManagerExtension();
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
			DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
			DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
			this.barManagerMarketValues = new DevExpress.XtraBars.BarManager(this.components);
			this.barItemRemoveAllMarketValues = new DevExpress.XtraBars.BarButtonItem();
			this.barItemPasteMarketValuesFromExcel = new DevExpress.XtraBars.BarButtonItem();
			this.barManagerTransactions = new DevExpress.XtraBars.BarManager(this.components);
			this.barItemRemoveAllTransactions = new DevExpress.XtraBars.BarButtonItem();
			this.barItemPasteTransactionsFromExcel = new DevExpress.XtraBars.BarButtonItem();
			this.btnOk = new QualaLin.Visual.Controls.QualaLinButton();
			this.btnCancel = new QualaLin.Visual.Controls.QualaLinButton();
			this.qualaLinFooter = new QualaLin.Visual.Controls.QualaLinFooter();
			this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
			this.qualaLinSplitContainer = new QualaLin.Visual.Controls.QualaLinSplitContainer();
			this.qualaLinGridMarketValues = new QualaLin.Visual.Controls.QualaLinGrid();
			this.qualaLinGridTransactions = new QualaLin.Visual.Controls.QualaLinGrid();
			this.chartPerformance = new DevExpress.XtraCharts.ChartControl();
			this.qualaLinGroupAccountPerformance = new QualaLin.Visual.Controls.QualaLinGroupControl();
			this.pnlWarningMessage = new System.Windows.Forms.Panel();
			this.qualaLinPanelFiller = new QualaLin.Visual.Controls.QualaLinPanel();
			this.lblWarningMessage = new System.Windows.Forms.Label();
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
			this.gridRepository = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
			this.repositoryItemEnfOfMonthEdit = new QualaLin.Visual.Controls.RepositoryItemQualaLinTimeEdit();
			this.qualaLinSplitContainer1 = new QualaLin.Visual.Controls.QualaLinSplitContainer();
			((System.ComponentModel.ISupportInitialize)(this.barManagerMarketValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManagerTransactions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
			this.qualaLinFooter.SuspendLayout();
			this.qualaLinSplitContainer.Panel1.SuspendLayout();
			this.qualaLinSplitContainer.Panel2.SuspendLayout();
			this.qualaLinSplitContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGridMarketValues)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGridTransactions)).BeginInit();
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
			this.qualaLinGroupAccountPerformance.SuspendLayout();
			this.pnlWarningMessage.SuspendLayout();
			this.qualaLinPanelFiller.SuspendLayout();
			this.pnlPerformanceDockRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cbReportingPeriods.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemEnfOfMonthEdit)).BeginInit();
			this.qualaLinSplitContainer1.Panel1.SuspendLayout();
			this.qualaLinSplitContainer1.Panel2.SuspendLayout();
			this.qualaLinSplitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// barManagerMarketValues
			// 
			this.barManagerMarketValues.DockingEnabled = false;
			this.barManagerMarketValues.Form = this;
			this.barManagerMarketValues.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barItemRemoveAllMarketValues,
				this.barItemPasteMarketValuesFromExcel});
			this.barManagerMarketValues.MaxItemId = 3;
			// 
			// barItemRemoveAllMarketValues
			// 
			this.barItemRemoveAllMarketValues.ActAsDropDown = true;
			this.barItemRemoveAllMarketValues.Caption = "All";
			this.barItemRemoveAllMarketValues.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemRemoveAllMarketValues.Glyph")));
			this.barItemRemoveAllMarketValues.Id = 2;
			this.barItemRemoveAllMarketValues.Name = "barItemRemoveAllMarketValues";
			this.barItemRemoveAllMarketValues.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			superToolTip1.FixedTooltipWidth = false;
			toolTipTitleItem1.Text = "Remove All";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "Remove all rows.";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.barItemRemoveAllMarketValues.SuperTip = superToolTip1;
			this.barItemRemoveAllMarketValues.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRemoveAllMarketValues_ItemClick);
			// 
			// barItemPasteMarketValuesFromExcel
			// 
			this.barItemPasteMarketValuesFromExcel.Caption = "Paste";
			this.barItemPasteMarketValuesFromExcel.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemPasteMarketValuesFromExcel.Glyph")));
			this.barItemPasteMarketValuesFromExcel.Id = 1;
			this.barItemPasteMarketValuesFromExcel.Name = "barItemPasteMarketValuesFromExcel";
			this.barItemPasteMarketValuesFromExcel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			superToolTip2.FixedTooltipWidth = false;
			toolTipTitleItem2.Text = "Copy and Paste Market Values from Excel";
			toolTipItem3.LeftIndent = 6;
			toolTipItem3.Text = "Each data row is expected to have two columns:\r\n - end of period date;\r\n - account market value.\r\n";
			superToolTip2.Items.Add(toolTipTitleItem2);
			superToolTip2.Items.Add(toolTipItem3);
			this.barItemPasteMarketValuesFromExcel.SuperTip = superToolTip2;
			this.barItemPasteMarketValuesFromExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteMarketValuesFromExcel_ItemClick);
			// 
			// barManagerTransactions
			// 
			this.barManagerTransactions.DockingEnabled = false;
			this.barManagerTransactions.Form = this;
			this.barManagerTransactions.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barItemRemoveAllTransactions,
				this.barItemPasteTransactionsFromExcel});
			this.barManagerTransactions.MaxItemId = 3;
			// 
			// barItemRemoveAllTransactions
			// 
			this.barItemRemoveAllTransactions.Caption = "All";
			this.barItemRemoveAllTransactions.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemRemoveAllTransactions.Glyph")));
			this.barItemRemoveAllTransactions.Id = 2;
			this.barItemRemoveAllTransactions.Name = "barItemRemoveAllTransactions";
			this.barItemRemoveAllTransactions.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			superToolTip3.FixedTooltipWidth = false;
			toolTipTitleItem3.Text = "Remove All";
			toolTipItem4.LeftIndent = 6;
			toolTipItem4.Text = "Remove all rows.";
			superToolTip3.Items.Add(toolTipTitleItem3);
			superToolTip3.Items.Add(toolTipItem4);
			this.barItemRemoveAllTransactions.SuperTip = superToolTip3;
			this.barItemRemoveAllTransactions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRemoveAllTransactions_ItemClick);
			// 
			// barItemPasteTransactionsFromExcel
			// 
			this.barItemPasteTransactionsFromExcel.Caption = "Paste";
			this.barItemPasteTransactionsFromExcel.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemPasteTransactionsFromExcel.Glyph")));
			this.barItemPasteTransactionsFromExcel.Id = 1;
			this.barItemPasteTransactionsFromExcel.Name = "barItemPasteTransactionsFromExcel";
			this.barItemPasteTransactionsFromExcel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			superToolTip4.FixedTooltipWidth = false;
			toolTipTitleItem4.Text = "Copy and Paste Transactions from Excel";
			toolTipItem2.LeftIndent = 6;
			toolTipItem2.Text = resources.GetString("toolTipItem2.Text");
			superToolTip4.Items.Add(toolTipTitleItem4);
			superToolTip4.Items.Add(toolTipItem2);
			this.barItemPasteTransactionsFromExcel.SuperTip = superToolTip4;
			this.barItemPasteTransactionsFromExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteTransactionsFromExcel_ItemClick);
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnOk.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Ok;
			this.btnOk.Location = new System.Drawing.Point(614, 7);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(80, 24);
			this.btnOk.TabIndex = 0;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(700, 7);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 1;
			// 
			// qualaLinFooter
			// 
			this.qualaLinFooter.ComponentHost = this;
			this.qualaLinFooter.Controls.Add(this.btnCancel);
			this.qualaLinFooter.Controls.Add(this.btnOk);
			this.qualaLinFooter.Location = new System.Drawing.Point(0, 535);
			this.qualaLinFooter.Name = "qualaLinFooter";
			this.qualaLinFooter.Size = new System.Drawing.Size(792, 37);
			this.qualaLinFooter.TabIndex = 1;
			// 
			// qualaLinHeader
			// 
			this.qualaLinHeader.ComponentHost = this;
			this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
			this.qualaLinHeader.ImageOffset = new System.Drawing.Point(0, -2);
			this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
			this.qualaLinHeader.Name = "qualaLinHeader";
			this.qualaLinHeader.Size = new System.Drawing.Size(792, 42);
			// 
			// qualaLinSplitContainer
			// 
			this.qualaLinSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinSplitContainer.Location = new System.Drawing.Point(0, 0);
			this.qualaLinSplitContainer.Name = "qualaLinSplitContainer";
			this.qualaLinSplitContainer.Panel1.Controls.Add(this.qualaLinGridMarketValues);
			this.qualaLinSplitContainer.Panel2.Controls.Add(this.qualaLinGridTransactions);
			this.qualaLinSplitContainer.Size = new System.Drawing.Size(792, 274);
			this.qualaLinSplitContainer.SplitterDistance = 350;
			this.qualaLinSplitContainer.SplitterStyle = QualaLin.Visual.Controls.QualaLinSplitterStyle.SingleLine;
			this.qualaLinSplitContainer.SplitterWidth = 3;
			this.qualaLinSplitContainer.TabIndex = 3;
			// 
			// qualaLinGridMarketValues
			// 
			this.qualaLinGridMarketValues.AutoSize = true;
			this.qualaLinGridMarketValues.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinGridMarketValues.GridActions.Add.Enabled = true;
			this.qualaLinGridMarketValues.GridActions.Add.IsButtonVisible = true;
			this.qualaLinGridMarketValues.GridActions.Remove.Enabled = true;
			this.qualaLinGridMarketValues.GridActions.Remove.IsButtonVisible = true;
			barManagerExtension1.BarManager = this.barManagerMarketValues;
			barManagerExtension1.ButtonSeperator = QualaLin.Visual.Controls.ButtonSeperatorAction.BeforeThisGroup;
			this.qualaLinGridMarketValues.GridBarManagerExtensionList.Add(barManagerExtension1);
			this.qualaLinGridMarketValues.GridEntityEditSupport.DataModifySettings.AfterPersistAction = QualaLin.Visual.Core.RefreshActionEnum.None;
			this.qualaLinGridMarketValues.GridEntityEditSupport.DataModifySettings.BeforeModifyAction = QualaLin.Visual.Core.RefreshActionEnum.None;
			this.qualaLinGridMarketValues.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify = false;
			this.qualaLinGridMarketValues.GridEntityEditSupport.EditEntityPluginGuid = "2f8896ad-ed7b-4aca-89e9-dc4f46da5d13";
			this.qualaLinGridMarketValues.GridEntityEditSupport.Enabled = true;
			this.qualaLinGridMarketValues.GridEntityEditSupport.IsAutoSaveEntityChanges = false;
			this.qualaLinGridMarketValues.GridEntityEditSupport.IsAutoValidateEntity = false;
			this.qualaLinGridMarketValues.GridEntityEditSupport.IsUseEditEntityPlugin = false;
			this.qualaLinGridMarketValues.GridLayout.BindingName = "Account.MarketValue";
			this.qualaLinGridMarketValues.GridPrintInfo.IsLandscape = false;
			this.qualaLinGridMarketValues.IsAllowInPlaceEditing = true;
			this.qualaLinGridMarketValues.Location = new System.Drawing.Point(0, 0);
			this.qualaLinGridMarketValues.Name = "qualaLinGridMarketValues";
			this.qualaLinGridMarketValues.Size = new System.Drawing.Size(350, 274);
			this.qualaLinGridMarketValues.TabIndex = 50;
			this.qualaLinGridMarketValues.InplaceEditorClosed += new QualaLin.Visual.Controls.InplaceEditorClosedEventHandler(this.Grid_InplaceEditorClosed);
			this.qualaLinGridMarketValues.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGridMarketValues_GetData);
			// 
			// qualaLinGridTransactions
			// 
			this.qualaLinGridTransactions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinGridTransactions.GridActions.Add.Enabled = true;
			this.qualaLinGridTransactions.GridActions.Add.IsButtonVisible = true;
			this.qualaLinGridTransactions.GridActions.Remove.Enabled = true;
			this.qualaLinGridTransactions.GridActions.Remove.IsButtonVisible = true;
			barManagerExtension2.BarManager = this.barManagerTransactions;
			barManagerExtension2.ButtonSeperator = QualaLin.Visual.Controls.ButtonSeperatorAction.BeforeThisGroup;
			this.qualaLinGridTransactions.GridBarManagerExtensionList.Add(barManagerExtension2);
			this.qualaLinGridTransactions.GridEntityEditSupport.DataModifySettings.AfterPersistAction = QualaLin.Visual.Core.RefreshActionEnum.None;
			this.qualaLinGridTransactions.GridEntityEditSupport.DataModifySettings.BeforeModifyAction = QualaLin.Visual.Core.RefreshActionEnum.None;
			this.qualaLinGridTransactions.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify = false;
			this.qualaLinGridTransactions.GridEntityEditSupport.EditEntityPluginGuid = "2f8896ad-ed7b-4aca-89e9-dc4f46da5d13";
			this.qualaLinGridTransactions.GridEntityEditSupport.Enabled = true;
			this.qualaLinGridTransactions.GridEntityEditSupport.IsAutoSaveEntityChanges = false;
			this.qualaLinGridTransactions.GridEntityEditSupport.IsAutoValidateEntity = false;
			this.qualaLinGridTransactions.GridEntityEditSupport.IsUseEditEntityPlugin = false;
			this.qualaLinGridTransactions.GridLayout.BindingName = "Account.Transactions";
			this.qualaLinGridTransactions.GridPrintInfo.IsLandscape = false;
			this.qualaLinGridTransactions.IsAllowInPlaceEditing = true;
			this.qualaLinGridTransactions.Location = new System.Drawing.Point(0, 0);
			this.qualaLinGridTransactions.Name = "qualaLinGridTransactions";
			this.qualaLinGridTransactions.Size = new System.Drawing.Size(439, 274);
			this.qualaLinGridTransactions.TabIndex = 50;
			this.qualaLinGridTransactions.InplaceEditorClosed += new QualaLin.Visual.Controls.InplaceEditorClosedEventHandler(this.Grid_InplaceEditorClosed);
			this.qualaLinGridTransactions.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGridTransactions_GetData);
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
			xyDiagram1.AxisX.DateTimeMeasureUnit = DevExpress.XtraCharts.DateTimeMeasurementUnit.Month;
			xyDiagram1.AxisX.Label.Angle = 270;
			xyDiagram1.AxisX.Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			xyDiagram1.AxisX.DateTimeOptions.FormatString = "MMM yy";
			xyDiagram1.AxisX.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.Custom;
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
			this.chartPerformance.PaletteName = "Autumn";
			this.chartPerformance.PaletteRepository.Add("Autumn", palette1);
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
			this.chartPerformance.Size = new System.Drawing.Size(605, 198);
			this.chartPerformance.TabIndex = 4;
			chartTitle1.Antialiasing = false;
			chartTitle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartTitle1.Text = "Account Performance";
			chartTitle1.Visible = false;
			this.chartPerformance.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
				chartTitle1});
			this.chartPerformance.Visible = false;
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
			this.qualaLinGroupAccountPerformance.Size = new System.Drawing.Size(792, 216);
			this.qualaLinGroupAccountPerformance.TabIndex = 7;
			// 
			// pnlWarningMessage
			// 
			this.pnlWarningMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlWarningMessage.Controls.Add(this.qualaLinPanelFiller);
			this.pnlWarningMessage.Location = new System.Drawing.Point(533, 168);
			this.pnlWarningMessage.Name = "pnlWarningMessage";
			this.pnlWarningMessage.Padding = new System.Windows.Forms.Padding(10);
			this.pnlWarningMessage.Size = new System.Drawing.Size(66, 45);
			this.pnlWarningMessage.TabIndex = 7;
			this.pnlWarningMessage.Visible = false;
			// 
			// qualaLinPanelFiller
			// 
			this.qualaLinPanelFiller.Controls.Add(this.lblWarningMessage);
			this.qualaLinPanelFiller.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinPanelFiller.Location = new System.Drawing.Point(10, 10);
			this.qualaLinPanelFiller.Name = "qualaLinPanelFiller";
			this.qualaLinPanelFiller.Size = new System.Drawing.Size(46, 25);
			this.qualaLinPanelFiller.TabIndex = 7;
			// 
			// lblWarningMessage
			// 
			this.lblWarningMessage.BackColor = System.Drawing.Color.Transparent;
			this.lblWarningMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblWarningMessage.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			this.lblWarningMessage.Location = new System.Drawing.Point(1, 1);
			this.lblWarningMessage.Name = "lblWarningMessage";
			this.lblWarningMessage.Size = new System.Drawing.Size(44, 23);
			this.lblWarningMessage.TabIndex = 0;
			this.lblWarningMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			this.pnlPerformanceDockRight.Location = new System.Drawing.Point(605, 18);
			this.pnlPerformanceDockRight.Name = "pnlPerformanceDockRight";
			this.pnlPerformanceDockRight.Size = new System.Drawing.Size(187, 198);
			this.pnlPerformanceDockRight.TabIndex = 5;
			// 
			// lblDataRangeDescription2
			// 
			this.lblDataRangeDescription2.AutoEllipsis = true;
			this.lblDataRangeDescription2.ForeColor = System.Drawing.Color.Black;
			this.lblDataRangeDescription2.Location = new System.Drawing.Point(0, 32);
			this.lblDataRangeDescription2.Name = "lblDataRangeDescription2";
			this.lblDataRangeDescription2.Size = new System.Drawing.Size(185, 15);
			this.lblDataRangeDescription2.TabIndex = 40;
			this.lblDataRangeDescription2.Text = "Dates: 12/29/2007-12/29/2007";
			this.lblDataRangeDescription2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnCopyCashFlowsToClipboard
			// 
			this.btnCopyCashFlowsToClipboard.ButtonSize = QualaLin.Visual.Controls.QualaLinButtonSize.Custom;
			this.btnCopyCashFlowsToClipboard.ContentAlignment = QualaLin.Visual.Controls.QualaLinButtonContentAlignment.ImageCenterNoText;
			this.btnCopyCashFlowsToClipboard.CustomImage = ((System.Drawing.Image)(resources.GetObject("btnCopyCashFlowsToClipboard.CustomImage")));
			this.btnCopyCashFlowsToClipboard.Location = new System.Drawing.Point(156, 10);
			this.btnCopyCashFlowsToClipboard.Name = "btnCopyCashFlowsToClipboard";
			this.btnCopyCashFlowsToClipboard.Size = new System.Drawing.Size(24, 20);
			superToolTip5.FixedTooltipWidth = false;
			toolTipTitleItem5.Text = "Copy Cash Flows to Clipboard";
			toolTipItem5.LeftIndent = 6;
			toolTipItem5.Text = "After copying cash flows to clipboard you can paste it to Excel and use the XIRR function to verify the results.";
			superToolTip5.Items.Add(toolTipTitleItem5);
			superToolTip5.Items.Add(toolTipItem5);
			this.btnCopyCashFlowsToClipboard.SuperTip = superToolTip5;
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
			this.label4.Size = new System.Drawing.Size(180, 1);
			this.label4.TabIndex = 38;
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDataRangeDescription
			// 
			this.lblDataRangeDescription.AutoEllipsis = true;
			this.lblDataRangeDescription.ForeColor = System.Drawing.Color.Navy;
			this.lblDataRangeDescription.Location = new System.Drawing.Point(0, 47);
			this.lblDataRangeDescription.Name = "lblDataRangeDescription";
			this.lblDataRangeDescription.Size = new System.Drawing.Size(175, 15);
			this.lblDataRangeDescription.TabIndex = 37;
			this.lblDataRangeDescription.Text = "Term: 99 years 365 days";
			this.lblDataRangeDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbReportingPeriods
			// 
			this.cbReportingPeriods.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cbReportingPeriods.EditValue = "Select Period...";
			this.cbReportingPeriods.Location = new System.Drawing.Point(0, 10);
			this.cbReportingPeriods.Name = "cbReportingPeriods";
			this.cbReportingPeriods.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbReportingPeriods.Size = new System.Drawing.Size(150, 20);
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
			this.label2.Size = new System.Drawing.Size(180, 1);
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
			// gridRepository
			// 
			this.gridRepository.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemEnfOfMonthEdit});
			// 
			// repositoryItemEnfOfMonthEdit
			// 
			this.repositoryItemEnfOfMonthEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemEnfOfMonthEdit.Mask.EditMask = "y";
			this.repositoryItemEnfOfMonthEdit.Mask.UseMaskAsDisplayFormat = true;
			this.repositoryItemEnfOfMonthEdit.Name = "repositoryItemEnfOfMonthEdit";
			this.repositoryItemEnfOfMonthEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositoryItemEnfOfMonthEdit_EditValueChanging);
			// 
			// qualaLinSplitContainer1
			// 
			this.qualaLinSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.qualaLinSplitContainer1.Location = new System.Drawing.Point(0, 42);
			this.qualaLinSplitContainer1.Name = "qualaLinSplitContainer1";
			this.qualaLinSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.qualaLinSplitContainer1.Panel1.Controls.Add(this.qualaLinSplitContainer);
			this.qualaLinSplitContainer1.Panel2.Controls.Add(this.qualaLinGroupAccountPerformance);
			this.qualaLinSplitContainer1.Panel2MinSize = 132;
			this.qualaLinSplitContainer1.Size = new System.Drawing.Size(792, 493);
			this.qualaLinSplitContainer1.SplitterDistance = 274;
			this.qualaLinSplitContainer1.SplitterStyle = QualaLin.Visual.Controls.QualaLinSplitterStyle.SingleLine;
			this.qualaLinSplitContainer1.SplitterWidth = 3;
			this.qualaLinSplitContainer1.TabIndex = 9;
			// 
			// PucAccountDataEdit
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.qualaLinSplitContainer1);
			this.Controls.Add(this.qualaLinFooter);
			this.Controls.Add(this.qualaLinHeader);
			this.Name = "PucAccountDataEdit";
			this.Size = new System.Drawing.Size(792, 572);
			this.StartFocusControl = this.cbReportingPeriods;
			this.Shown += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucAccountDataEdit_Shown);
			this.Unloading += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucAccountDataEdit_Unloading);
			this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucAccountDataEdit_Showing);
			((System.ComponentModel.ISupportInitialize)(this.barManagerMarketValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManagerTransactions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
			this.qualaLinFooter.ResumeLayout(false);
			this.qualaLinFooter.PerformLayout();
			this.qualaLinSplitContainer.Panel1.ResumeLayout(false);
			this.qualaLinSplitContainer.Panel1.PerformLayout();
			this.qualaLinSplitContainer.Panel2.ResumeLayout(false);
			this.qualaLinSplitContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGridMarketValues)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGridTransactions)).EndInit();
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
			this.qualaLinGroupAccountPerformance.ResumeLayout(false);
			this.pnlWarningMessage.ResumeLayout(false);
			this.qualaLinPanelFiller.ResumeLayout(false);
			this.pnlPerformanceDockRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cbReportingPeriods.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemEnfOfMonthEdit)).EndInit();
			this.qualaLinSplitContainer1.Panel1.ResumeLayout(false);
			this.qualaLinSplitContainer1.Panel2.ResumeLayout(false);
			this.qualaLinSplitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private QualaLin.Visual.Controls.QualaLinFooter qualaLinFooter;
		private QualaLin.Visual.Controls.QualaLinButton btnCancel;
		private QualaLin.Visual.Controls.QualaLinButton btnOk;
		private QualaLin.Visual.Controls.QualaLinHeader qualaLinHeader;
		private QualaLin.Visual.Controls.QualaLinSplitContainer qualaLinSplitContainer;
		private QualaLin.Visual.Controls.QualaLinGrid qualaLinGridMarketValues;
		private QualaLin.Visual.Controls.QualaLinGrid qualaLinGridTransactions;
		private DevExpress.XtraCharts.ChartControl chartPerformance;
		private QualaLin.Visual.Controls.QualaLinGroupControl qualaLinGroupAccountPerformance;
		private System.Windows.Forms.Panel pnlPerformanceDockRight;
		private System.Windows.Forms.Label lblMonthlylReturnCaption;
		private System.Windows.Forms.Label lblAnnualReturnCaption;
		private System.Windows.Forms.Label lblBeginningMarketValueCaption;
		private System.Windows.Forms.Label lblTotalReturnCaption;
		private System.Windows.Forms.Label lblEndingMarketValueCaption;
		private System.Windows.Forms.Label lblGainOrLossCaption;
		private System.Windows.Forms.Label lblProceedsCaption;
		private System.Windows.Forms.Label lblInvestmentsCaption;
		private DevExpress.XtraEditors.Repository.PersistentRepository gridRepository;
		private QualaLin.Visual.Controls.RepositoryItemQualaLinTimeEdit repositoryItemEnfOfMonthEdit;
		private System.Windows.Forms.Label lblInvestments;
		private System.Windows.Forms.Label lblTotalReturn;
		private System.Windows.Forms.Label lblAnnualReturn;
		private System.Windows.Forms.Label lblBeginningMarketValue;
		private System.Windows.Forms.Label lblMonthlylReturn;
		private System.Windows.Forms.Label lblEndingMarketValue;
		private System.Windows.Forms.Label lblGainOrLoss;
		private System.Windows.Forms.Label lblProceeds;
		private System.Windows.Forms.Label label2;
		private QualaLin.Visual.Controls.QualaLinComboBoxEdit cbReportingPeriods;
		private System.Windows.Forms.Label lblDataRangeDescription;
		private System.Windows.Forms.Label label4;
		private QualaLin.Visual.Controls.QualaLinButton btnCopyCashFlowsToClipboard;
		private System.Windows.Forms.Label lblDataRangeDescription2;
		private System.Windows.Forms.Panel pnlWarningMessage;
		private QualaLin.Visual.Controls.QualaLinPanel qualaLinPanelFiller;
		private System.Windows.Forms.Label lblWarningMessage;
		private DevExpress.XtraBars.BarManager barManagerMarketValues;
		private DevExpress.XtraBars.BarManager barManagerTransactions;
		private DevExpress.XtraBars.BarButtonItem barItemPasteMarketValuesFromExcel;
		private DevExpress.XtraBars.BarButtonItem barItemPasteTransactionsFromExcel;
		private DevExpress.XtraBars.BarButtonItem barItemRemoveAllMarketValues;
		private DevExpress.XtraBars.BarButtonItem barItemRemoveAllTransactions;
		private QualaLin.Visual.Controls.QualaLinSplitContainer qualaLinSplitContainer1;
	}
}
