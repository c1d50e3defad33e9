namespace QualaLin.Visual.Controls
{
    partial class QualaLinGrid
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QualaLinGrid));
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.bandedGridView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.toolbarMain = new DevExpress.XtraBars.Bar();
            this.barItemTitle = new DevExpress.XtraBars.BarStaticItem();
            this.barItemGridMenu = new DevExpress.XtraBars.BarSubItem();
            this.barItemSearchGrid = new DevExpress.XtraBars.BarButtonItem();
            this.barItemGridFilter = new DevExpress.XtraBars.BarButtonItem();
            this.barItemSelectAllRows = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyMenu = new DevExpress.XtraBars.BarSubItem();
            this.barItemCopyAllRowsToClipBoard = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopySelectedRowsToClipboard = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyTotalRows = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyCell = new DevExpress.XtraBars.BarButtonItem();
            this.barItemExportMenu = new DevExpress.XtraBars.BarSubItem();
            this.barItemExportToExcel = new DevExpress.XtraBars.BarButtonItem();
            this.barItemExportToText = new DevExpress.XtraBars.BarButtonItem();
            this.barItemExportToHtml = new DevExpress.XtraBars.BarButtonItem();
            this.barItemExportToXml = new DevExpress.XtraBars.BarButtonItem();
            this.barItemGroupingMenu = new DevExpress.XtraBars.BarSubItem();
            this.barItemGroupPanel = new DevExpress.XtraBars.BarButtonItem();
            this.barItemClearGrouping = new DevExpress.XtraBars.BarButtonItem();
            this.barItemFullExpand = new DevExpress.XtraBars.BarButtonItem();
            this.barItemFullCollapse = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPrintPreview = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barItemColumnMenu = new DevExpress.XtraBars.BarSubItem();
            this.barItemColumnChooser = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCustomColumns = new DevExpress.XtraBars.BarButtonItem();
            this.barItemColumnAutoWidth = new DevExpress.XtraBars.BarButtonItem();
            this.barItemAddMissingColumns = new DevExpress.XtraBars.BarButtonItem();
            this.barItemResetColumns = new DevExpress.XtraBars.BarButtonItem();
            this.barItemShowSystemColumns = new DevExpress.XtraBars.BarButtonItem();
            this.barItemLayoutMenu = new DevExpress.XtraBars.BarSubItem();
            this.barItemLayoutInfo = new DevExpress.XtraBars.BarButtonItem();
            this.barItemQueryEditor = new DevExpress.XtraBars.BarButtonItem();
            this.barItemLayoutEditor = new DevExpress.XtraBars.BarButtonItem();
            this.barItemSaveSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barItemOptionMenu = new DevExpress.XtraBars.BarSubItem();
            this.barItemMultiSelectStatus = new DevExpress.XtraBars.BarButtonItem();
            this.barItemShowBands = new DevExpress.XtraBars.BarButtonItem();
            this.barItemShowGroupRowTotals = new DevExpress.XtraBars.BarButtonItem();
            this.barItemShowRowTotals = new DevExpress.XtraBars.BarButtonItem();
            this.barItemAddRow = new DevExpress.XtraBars.BarButtonItem();
            this.barItemEditRow = new DevExpress.XtraBars.BarButtonItem();
            this.barItemRemoveRow = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopy = new DevExpress.XtraBars.BarButtonItem();
            this.barItemSaveChanges = new DevExpress.XtraBars.BarButtonItem();
            this.barItemRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.barItemGridInfo = new DevExpress.XtraBars.BarStaticItem();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.barItemBestFitColumn = new DevExpress.XtraBars.BarButtonItem();
            this.gridPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelGrid = new System.Windows.Forms.Panel();
            this.gridLayoutAdapter = new QualaLin.Visual.Controls.DevExpressGridLayoutAdapter(this.components);
            this.mnuGrid = new DevExpress.XtraBars.BarSubItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPopupMenu)).BeginInit();
            this.panelGrid.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.EmbeddedNavigator.Name = "";
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gridControl.MainView = this.bandedGridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(477, 232);
            this.gridControl.TabIndex = 4;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bandedGridView});
            this.gridControl.DoubleClick += new System.EventHandler(this.gridControl_DoubleClick);
            this.gridControl.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.gridControl_ProcessGridKey);
            // 
            // bandedGridView
            // 
            this.bandedGridView.Appearance.BandPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.BandPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(232)))), ((int)(((byte)(219)))));
            this.bandedGridView.Appearance.BandPanel.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.bandedGridView.Appearance.BandPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.Appearance.BandPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.bandedGridView.Appearance.BandPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.bandedGridView.Appearance.BandPanel.Options.UseBackColor = true;
            this.bandedGridView.Appearance.BandPanel.Options.UseBorderColor = true;
            this.bandedGridView.Appearance.BandPanel.Options.UseFont = true;
            this.bandedGridView.Appearance.BandPanel.Options.UseForeColor = true;
            this.bandedGridView.Appearance.BandPanel.Options.UseTextOptions = true;
            this.bandedGridView.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.Appearance.BandPanelBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.BandPanelBackground.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(232)))), ((int)(((byte)(219)))));
            this.bandedGridView.Appearance.BandPanelBackground.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.BandPanelBackground.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.bandedGridView.Appearance.BandPanelBackground.Options.UseBackColor = true;
            this.bandedGridView.Appearance.BandPanelBackground.Options.UseBorderColor = true;
            this.bandedGridView.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Gray;
            this.bandedGridView.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.bandedGridView.Appearance.EvenRow.BackColor = System.Drawing.Color.White;
            this.bandedGridView.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.Appearance.EvenRow.Options.UseBackColor = true;
            this.bandedGridView.Appearance.EvenRow.Options.UseForeColor = true;
            this.bandedGridView.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.FilterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.FilterPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.bandedGridView.Appearance.FilterPanel.Options.UseBackColor = true;
            this.bandedGridView.Appearance.FilterPanel.Options.UseBorderColor = true;
            this.bandedGridView.Appearance.FilterPanel.Options.UseForeColor = true;
            this.bandedGridView.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(222)))), ((int)(((byte)(215)))));
            this.bandedGridView.Appearance.FixedLine.Options.UseBackColor = true;
            this.bandedGridView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(129)))), ((int)(((byte)(119)))));
            this.bandedGridView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.White;
            this.bandedGridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.bandedGridView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.bandedGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(154)))), ((int)(((byte)(145)))));
            this.bandedGridView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.bandedGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.bandedGridView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.bandedGridView.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.bandedGridView.Appearance.FooterPanel.Options.UseBackColor = true;
            this.bandedGridView.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.bandedGridView.Appearance.FooterPanel.Options.UseForeColor = true;
            this.bandedGridView.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.GroupButton.ForeColor = System.Drawing.Color.DimGray;
            this.bandedGridView.Appearance.GroupButton.Options.UseBackColor = true;
            this.bandedGridView.Appearance.GroupButton.Options.UseForeColor = true;
            this.bandedGridView.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.Appearance.GroupFooter.Options.UseBackColor = true;
            this.bandedGridView.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.bandedGridView.Appearance.GroupFooter.Options.UseForeColor = true;
            this.bandedGridView.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(222)))), ((int)(((byte)(215)))));
            this.bandedGridView.Appearance.GroupPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(197)))), ((int)(((byte)(187)))));
            this.bandedGridView.Appearance.GroupPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.bandedGridView.Appearance.GroupPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.bandedGridView.Appearance.GroupPanel.Options.UseBackColor = true;
            this.bandedGridView.Appearance.GroupPanel.Options.UseForeColor = true;
            this.bandedGridView.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(240)))), ((int)(((byte)(231)))));
            this.bandedGridView.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.Appearance.GroupRow.Options.UseBackColor = true;
            this.bandedGridView.Appearance.GroupRow.Options.UseForeColor = true;
            this.bandedGridView.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(237)))), ((int)(((byte)(224)))));
            this.bandedGridView.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(227)))), ((int)(((byte)(214)))));
            this.bandedGridView.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.bandedGridView.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.bandedGridView.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.bandedGridView.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.bandedGridView.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.bandedGridView.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.bandedGridView.Appearance.HeaderPanelBackground.BackColor = System.Drawing.Color.White;
            this.bandedGridView.Appearance.HeaderPanelBackground.Options.UseBackColor = true;
            this.bandedGridView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(237)))), ((int)(((byte)(233)))));
            this.bandedGridView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.bandedGridView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.bandedGridView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.bandedGridView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(222)))), ((int)(((byte)(215)))));
            this.bandedGridView.Appearance.HorzLine.Options.UseBackColor = true;
            this.bandedGridView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(251)))));
            this.bandedGridView.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.Appearance.OddRow.Options.UseBackColor = true;
            this.bandedGridView.Appearance.OddRow.Options.UseForeColor = true;
            this.bandedGridView.Appearance.Preview.BackColor = System.Drawing.Color.White;
            this.bandedGridView.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(116)))), ((int)(((byte)(100)))));
            this.bandedGridView.Appearance.Preview.Options.UseBackColor = true;
            this.bandedGridView.Appearance.Preview.Options.UseForeColor = true;
            this.bandedGridView.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.bandedGridView.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.Appearance.Row.Options.UseBackColor = true;
            this.bandedGridView.Appearance.Row.Options.UseForeColor = true;
            this.bandedGridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(164)))), ((int)(((byte)(155)))));
            this.bandedGridView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.bandedGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.bandedGridView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.bandedGridView.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(222)))), ((int)(((byte)(215)))));
            this.bandedGridView.Appearance.VertLine.Options.UseBackColor = true;
            this.bandedGridView.AppearancePrint.BandPanel.BackColor = System.Drawing.Color.LightGray;
            this.bandedGridView.AppearancePrint.BandPanel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.AppearancePrint.BandPanel.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.AppearancePrint.BandPanel.Options.UseBackColor = true;
            this.bandedGridView.AppearancePrint.BandPanel.Options.UseFont = true;
            this.bandedGridView.AppearancePrint.BandPanel.Options.UseForeColor = true;
            this.bandedGridView.AppearancePrint.BandPanel.Options.UseTextOptions = true;
            this.bandedGridView.AppearancePrint.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.AppearancePrint.BandPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.bandedGridView.AppearancePrint.BandPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridView.AppearancePrint.EvenRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bandedGridView.AppearancePrint.EvenRow.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.bandedGridView.AppearancePrint.EvenRow.Options.UseFont = true;
            this.bandedGridView.AppearancePrint.FilterPanel.BackColor = System.Drawing.Color.Gray;
            this.bandedGridView.AppearancePrint.FilterPanel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.AppearancePrint.FilterPanel.ForeColor = System.Drawing.Color.White;
            this.bandedGridView.AppearancePrint.FilterPanel.Options.UseBackColor = true;
            this.bandedGridView.AppearancePrint.FilterPanel.Options.UseFont = true;
            this.bandedGridView.AppearancePrint.FilterPanel.Options.UseForeColor = true;
            this.bandedGridView.AppearancePrint.FilterPanel.Options.UseTextOptions = true;
            this.bandedGridView.AppearancePrint.FilterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.bandedGridView.AppearancePrint.FilterPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.bandedGridView.AppearancePrint.FilterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridView.AppearancePrint.FooterPanel.BackColor = System.Drawing.Color.Silver;
            this.bandedGridView.AppearancePrint.FooterPanel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.AppearancePrint.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.AppearancePrint.FooterPanel.Options.UseBackColor = true;
            this.bandedGridView.AppearancePrint.FooterPanel.Options.UseFont = true;
            this.bandedGridView.AppearancePrint.FooterPanel.Options.UseForeColor = true;
            this.bandedGridView.AppearancePrint.FooterPanel.Options.UseTextOptions = true;
            this.bandedGridView.AppearancePrint.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandedGridView.AppearancePrint.FooterPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bandedGridView.AppearancePrint.FooterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridView.AppearancePrint.GroupFooter.BackColor = System.Drawing.Color.LightGray;
            this.bandedGridView.AppearancePrint.GroupFooter.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.AppearancePrint.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.AppearancePrint.GroupFooter.Options.UseBackColor = true;
            this.bandedGridView.AppearancePrint.GroupFooter.Options.UseFont = true;
            this.bandedGridView.AppearancePrint.GroupFooter.Options.UseForeColor = true;
            this.bandedGridView.AppearancePrint.GroupFooter.Options.UseTextOptions = true;
            this.bandedGridView.AppearancePrint.GroupFooter.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.bandedGridView.AppearancePrint.GroupFooter.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bandedGridView.AppearancePrint.GroupRow.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bandedGridView.AppearancePrint.GroupRow.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.AppearancePrint.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.AppearancePrint.GroupRow.Options.UseBackColor = true;
            this.bandedGridView.AppearancePrint.GroupRow.Options.UseFont = true;
            this.bandedGridView.AppearancePrint.GroupRow.Options.UseForeColor = true;
            this.bandedGridView.AppearancePrint.GroupRow.Options.UseTextOptions = true;
            this.bandedGridView.AppearancePrint.GroupRow.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.bandedGridView.AppearancePrint.GroupRow.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bandedGridView.AppearancePrint.HeaderPanel.BackColor = System.Drawing.Color.LightGray;
            this.bandedGridView.AppearancePrint.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.AppearancePrint.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.bandedGridView.AppearancePrint.HeaderPanel.Options.UseFont = true;
            this.bandedGridView.AppearancePrint.HeaderPanel.Options.UseForeColor = true;
            this.bandedGridView.AppearancePrint.HeaderPanel.Options.UseTextOptions = true;
            this.bandedGridView.AppearancePrint.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.bandedGridView.AppearancePrint.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bandedGridView.AppearancePrint.Lines.BackColor = System.Drawing.Color.LightGray;
            this.bandedGridView.AppearancePrint.Lines.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.AppearancePrint.Lines.ForeColor = System.Drawing.Color.LightGray;
            this.bandedGridView.AppearancePrint.Lines.Options.UseBackColor = true;
            this.bandedGridView.AppearancePrint.Lines.Options.UseFont = true;
            this.bandedGridView.AppearancePrint.Lines.Options.UseForeColor = true;
            this.bandedGridView.AppearancePrint.OddRow.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.AppearancePrint.OddRow.Options.UseFont = true;
            this.bandedGridView.AppearancePrint.Preview.BackColor = System.Drawing.Color.White;
            this.bandedGridView.AppearancePrint.Preview.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.AppearancePrint.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.bandedGridView.AppearancePrint.Preview.Options.UseBackColor = true;
            this.bandedGridView.AppearancePrint.Preview.Options.UseFont = true;
            this.bandedGridView.AppearancePrint.Preview.Options.UseForeColor = true;
            this.bandedGridView.AppearancePrint.Preview.Options.UseTextOptions = true;
            this.bandedGridView.AppearancePrint.Preview.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.bandedGridView.AppearancePrint.Preview.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.bandedGridView.AppearancePrint.Row.BackColor = System.Drawing.Color.White;
            this.bandedGridView.AppearancePrint.Row.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bandedGridView.AppearancePrint.Row.ForeColor = System.Drawing.Color.Black;
            this.bandedGridView.AppearancePrint.Row.Options.UseBackColor = true;
            this.bandedGridView.AppearancePrint.Row.Options.UseFont = true;
            this.bandedGridView.AppearancePrint.Row.Options.UseForeColor = true;
            this.bandedGridView.AppearancePrint.Row.Options.UseTextOptions = true;
            this.bandedGridView.AppearancePrint.Row.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bandedGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            this.bandedGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bandedGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.bandedGridView.GridControl = this.gridControl;
            this.bandedGridView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.bandedGridView.Name = "bandedGridView";
            this.bandedGridView.OptionsBehavior.Editable = false;
            this.bandedGridView.OptionsCustomization.AllowFilter = false;
            this.bandedGridView.OptionsLayout.StoreAppearance = true;
            this.bandedGridView.OptionsNavigation.AutoFocusNewRow = true;
            this.bandedGridView.OptionsNavigation.AutoMoveRowFocus = false;
            this.bandedGridView.OptionsPrint.EnableAppearanceEvenRow = true;
            this.bandedGridView.OptionsPrint.PrintHorzLines = false;
            this.bandedGridView.OptionsPrint.UsePrintStyles = true;
            this.bandedGridView.OptionsView.ColumnAutoWidth = true;
            this.bandedGridView.OptionsView.ShowBands = false;
            this.bandedGridView.OptionsView.ShowGroupPanel = false;
            this.bandedGridView.OptionsView.ShowIndicator = false;
            this.bandedGridView.PaintStyleName = "Flat";
            this.bandedGridView.CustomDrawFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.bandedGridView_CustomDrawFooterCell);
            this.bandedGridView.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.bandedGridView_FocusedColumnChanged);
            this.bandedGridView.LostFocus += new System.EventHandler(this.bandedGridView_LostFocus);
            this.bandedGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.bandedGridView_SelectionChanged);
            this.bandedGridView.CustomDrawRowFooterCell += new DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler(this.bandedGridView_CustomDrawRowFooterCell);
            this.bandedGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.bandedGridView_RowCellStyle);
            this.bandedGridView.HiddenEditor += new System.EventHandler(this.bandedGridView_HiddenEditor);
            this.bandedGridView.ShownEditor += new System.EventHandler(this.bandedGridView_ShownEditor);
            this.bandedGridView.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.bandedGridView_ShowGridMenu);
            this.bandedGridView.CustomDrawFooter += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.bandedGridView_CustomDrawFooter);
            this.bandedGridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.bandedGridView_ValidatingEditor);
            // 
            // gridBand1
            // 
            this.gridBand1.Caption = "Main";
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.Width = 188;
            // 
            // gridBarManager
            // 
            this.gridBarManager.AllowCustomization = false;
            this.gridBarManager.AllowMoveBarOnToolbar = false;
            this.gridBarManager.AllowShowToolbarsPopup = false;
            this.gridBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.toolbarMain});
            this.gridBarManager.Controller = this.barAndDockingController;
            this.gridBarManager.DockControls.Add(this.barDockControlTop);
            this.gridBarManager.DockControls.Add(this.barDockControlBottom);
            this.gridBarManager.DockControls.Add(this.barDockControlLeft);
            this.gridBarManager.DockControls.Add(this.barDockControlRight);
            this.gridBarManager.DockWindowTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridBarManager.Form = this;
            this.gridBarManager.Images = this.imageList;
            this.gridBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemQueryEditor,
            this.barItemLayoutEditor,
            this.barItemSaveSettings,
            this.barItemGroupPanel,
            this.barItemTitle,
            this.barItemColumnMenu,
            this.barItemAddRow,
            this.barItemGridMenu,
            this.barItemFullExpand,
            this.barItemFullCollapse,
            this.barItemEditRow,
            this.barItemRemoveRow,
            this.barItemPrintPreview,
            this.barItemClearGrouping,
            this.barItemBestFitColumn,
            this.barItemColumnChooser,
            this.barItemExportMenu,
            this.barItemExportToExcel,
            this.barItemPrint,
            this.barItemGridFilter,
            this.barItemResetColumns,
            this.barItemRefresh,
            this.barItemGridInfo,
            this.barItemSearchGrid,
            this.barItemLayoutInfo,
            this.barItemCopySelectedRowsToClipboard,
            this.barItemCopyAllRowsToClipBoard,
            this.barItemSelectAllRows,
            this.barItemExportToText,
            this.barItemExportToHtml,
            this.barItemExportToXml,
            this.barItemCopyTotalRows,
            this.barItemGroupingMenu,
            this.barItemCopyMenu,
            this.barItemColumnAutoWidth,
            this.barItemCustomColumns,
            this.barItemCopy,
            this.barItemAddMissingColumns,
            this.barItemSaveChanges,
            this.barItemShowBands,
            this.barItemMultiSelectStatus,
            this.barItemCopyCell,
            this.barItemLayoutMenu,
            this.barItemOptionMenu,
            this.barItemShowRowTotals,
            this.barItemShowGroupRowTotals,
            this.barItemShowSystemColumns});
            this.gridBarManager.MainMenu = this.toolbarMain;
            this.gridBarManager.MaxItemId = 14;
            this.gridBarManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.gridBarManager_ItemClick);
            // 
            // toolbarMain
            // 
            this.toolbarMain.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
            this.toolbarMain.Appearance.Options.UseBackColor = true;
            this.toolbarMain.BarItemHorzIndent = 2;
            this.toolbarMain.BarName = "Main";
            this.toolbarMain.DockCol = 0;
            this.toolbarMain.DockRow = 0;
            this.toolbarMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolbarMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemTitle),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemGridMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAddRow, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemEditRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRemoveRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSaveChanges, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemRefresh, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemGridInfo, true)});
            this.toolbarMain.OptionsBar.AllowQuickCustomization = false;
            this.toolbarMain.OptionsBar.DrawDragBorder = false;
            this.toolbarMain.OptionsBar.MultiLine = true;
            this.toolbarMain.OptionsBar.UseWholeRow = true;
            this.toolbarMain.Text = "toolbarMain";
            // 
            // barItemTitle
            // 
            this.barItemTitle.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barItemTitle.Caption = "<Grid Title>";
            this.barItemTitle.Id = 6;
            this.barItemTitle.Name = "barItemTitle";
            this.barItemTitle.OwnFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.barItemTitle.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemTitle.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barItemTitle.UseOwnFont = true;
            this.barItemTitle.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barItemGridMenu
            // 
            this.barItemGridMenu.Caption = "Grid ";
            this.barItemGridMenu.Id = 9;
            this.barItemGridMenu.ImageIndex = 3;
            this.barItemGridMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSearchGrid),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemGridFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSelectAllRows, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemGroupingMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrintPreview, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemColumnMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemLayoutMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemOptionMenu, true)});
            this.barItemGridMenu.Name = "barItemGridMenu";
            this.barItemGridMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemGridMenu.Popup += new System.EventHandler(this.barItemGridMenu_Popup);
            // 
            // barItemSearchGrid
            // 
            this.barItemSearchGrid.Caption = "Search...";
            this.barItemSearchGrid.Hint = "Ctrl+F";
            this.barItemSearchGrid.Id = 29;
            this.barItemSearchGrid.ImageIndex = 5;
            this.barItemSearchGrid.Name = "barItemSearchGrid";
            this.barItemSearchGrid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSearchGrid_ItemClick);
            // 
            // barItemGridFilter
            // 
            this.barItemGridFilter.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemGridFilter.Caption = "Filter Data Rows";
            this.barItemGridFilter.Id = 21;
            this.barItemGridFilter.ImageIndex = 18;
            this.barItemGridFilter.Name = "barItemGridFilter";
            this.barItemGridFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemGridFilter_ItemClick);
            // 
            // barItemSelectAllRows
            // 
            this.barItemSelectAllRows.Caption = "Select All Rows";
            this.barItemSelectAllRows.Hint = "Ctrl+A";
            this.barItemSelectAllRows.Id = 33;
            this.barItemSelectAllRows.ImageIndex = 7;
            this.barItemSelectAllRows.Name = "barItemSelectAllRows";
            this.barItemSelectAllRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSelectAllRows_ItemClick);
            // 
            // barItemCopyMenu
            // 
            this.barItemCopyMenu.Caption = "Copy To Clipboard";
            this.barItemCopyMenu.Id = 41;
            this.barItemCopyMenu.ImageIndex = 9;
            this.barItemCopyMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyAllRowsToClipBoard),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopySelectedRowsToClipboard),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyTotalRows, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyCell, true)});
            this.barItemCopyMenu.Name = "barItemCopyMenu";
            // 
            // barItemCopyAllRowsToClipBoard
            // 
            this.barItemCopyAllRowsToClipBoard.Caption = "All Data Rows";
            this.barItemCopyAllRowsToClipBoard.Id = 32;
            this.barItemCopyAllRowsToClipBoard.ImageIndex = 8;
            this.barItemCopyAllRowsToClipBoard.Name = "barItemCopyAllRowsToClipBoard";
            this.barItemCopyAllRowsToClipBoard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyAllRowsToClipBoard_ItemClick);
            // 
            // barItemCopySelectedRowsToClipboard
            // 
            this.barItemCopySelectedRowsToClipboard.Caption = "Selected Data Rows";
            this.barItemCopySelectedRowsToClipboard.Hint = "Ctrl+C";
            this.barItemCopySelectedRowsToClipboard.Id = 31;
            this.barItemCopySelectedRowsToClipboard.ImageIndex = 9;
            this.barItemCopySelectedRowsToClipboard.Name = "barItemCopySelectedRowsToClipboard";
            this.barItemCopySelectedRowsToClipboard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedRowsToClipboard_ItemClick);
            // 
            // barItemCopyTotalRows
            // 
            this.barItemCopyTotalRows.Caption = "Group Total Rows";
            this.barItemCopyTotalRows.Id = 38;
            this.barItemCopyTotalRows.ImageIndex = 9;
            this.barItemCopyTotalRows.Name = "barItemCopyTotalRows";
            this.barItemCopyTotalRows.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyTotalRows_ItemClick);
            // 
            // barItemCopyCell
            // 
            this.barItemCopyCell.Caption = "Selected Cell";
            this.barItemCopyCell.Id = 8;
            this.barItemCopyCell.ImageIndex = 9;
            this.barItemCopyCell.Name = "barItemCopyCell";
            this.barItemCopyCell.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyCell_ItemClick);
            // 
            // barItemExportMenu
            // 
            this.barItemExportMenu.Caption = "Export";
            this.barItemExportMenu.Id = 18;
            this.barItemExportMenu.ImageIndex = 12;
            this.barItemExportMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToText),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToHtml),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToXml)});
            this.barItemExportMenu.Name = "barItemExportMenu";
            this.barItemExportMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barItemExportToExcel
            // 
            this.barItemExportToExcel.Caption = "Export to Excel...";
            this.barItemExportToExcel.Id = 19;
            this.barItemExportToExcel.ImageIndex = 11;
            this.barItemExportToExcel.Name = "barItemExportToExcel";
            this.barItemExportToExcel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemExportToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToExcel_ItemClick);
            // 
            // barItemExportToText
            // 
            this.barItemExportToText.Caption = "Export to Text (CSV) ...";
            this.barItemExportToText.Id = 34;
            this.barItemExportToText.ImageIndex = 13;
            this.barItemExportToText.Name = "barItemExportToText";
            this.barItemExportToText.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemExportToText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToText_ItemClick);
            // 
            // barItemExportToHtml
            // 
            this.barItemExportToHtml.Caption = "Export to HTML ...";
            this.barItemExportToHtml.Id = 35;
            this.barItemExportToHtml.ImageIndex = 32;
            this.barItemExportToHtml.Name = "barItemExportToHtml";
            this.barItemExportToHtml.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemExportToHtml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToHtml_ItemClick);
            // 
            // barItemExportToXml
            // 
            this.barItemExportToXml.Caption = "Export to Xml ...";
            this.barItemExportToXml.Id = 36;
            this.barItemExportToXml.ImageIndex = 10;
            this.barItemExportToXml.Name = "barItemExportToXml";
            this.barItemExportToXml.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemExportToXml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToXml_ItemClick);
            // 
            // barItemGroupingMenu
            // 
            this.barItemGroupingMenu.Caption = "Grouping";
            this.barItemGroupingMenu.Id = 40;
            this.barItemGroupingMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemGroupPanel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemClearGrouping, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFullExpand, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFullCollapse)});
            this.barItemGroupingMenu.Name = "barItemGroupingMenu";
            // 
            // barItemGroupPanel
            // 
            this.barItemGroupPanel.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemGroupPanel.Caption = "Group By Box";
            this.barItemGroupPanel.Id = 4;
            this.barItemGroupPanel.ImageIndex = 15;
            this.barItemGroupPanel.Name = "barItemGroupPanel";
            this.barItemGroupPanel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemGroupPanel_ItemClick);
            // 
            // barItemClearGrouping
            // 
            this.barItemClearGrouping.Caption = "Clear Grouping";
            this.barItemClearGrouping.Id = 15;
            this.barItemClearGrouping.ImageIndex = 17;
            this.barItemClearGrouping.Name = "barItemClearGrouping";
            this.barItemClearGrouping.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemClearGrouping_ItemClick);
            // 
            // barItemFullExpand
            // 
            this.barItemFullExpand.Caption = "Full Expand";
            this.barItemFullExpand.Id = 10;
            this.barItemFullExpand.ImageIndex = 14;
            this.barItemFullExpand.Name = "barItemFullExpand";
            this.barItemFullExpand.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFullExpand_ItemClick);
            // 
            // barItemFullCollapse
            // 
            this.barItemFullCollapse.Caption = "Full Collapse";
            this.barItemFullCollapse.Id = 11;
            this.barItemFullCollapse.ImageIndex = 16;
            this.barItemFullCollapse.Name = "barItemFullCollapse";
            this.barItemFullCollapse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFullCollapse_ItemClick);
            // 
            // barItemPrintPreview
            // 
            this.barItemPrintPreview.Caption = "Print Preview";
            this.barItemPrintPreview.Id = 14;
            this.barItemPrintPreview.ImageIndex = 24;
            this.barItemPrintPreview.Name = "barItemPrintPreview";
            this.barItemPrintPreview.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemPrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrintPreview_ItemClick);
            // 
            // barItemPrint
            // 
            this.barItemPrint.Caption = "Print...";
            this.barItemPrint.Hint = "Ctrl+P";
            this.barItemPrint.Id = 20;
            this.barItemPrint.ImageIndex = 23;
            this.barItemPrint.Name = "barItemPrint";
            this.barItemPrint.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrint_ItemClick);
            // 
            // barItemColumnMenu
            // 
            this.barItemColumnMenu.Caption = "Columns";
            this.barItemColumnMenu.Id = 7;
            this.barItemColumnMenu.ImageIndex = 30;
            this.barItemColumnMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemColumnChooser, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCustomColumns),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemColumnAutoWidth, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAddMissingColumns, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemResetColumns),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShowSystemColumns, true)});
            this.barItemColumnMenu.Name = "barItemColumnMenu";
            this.barItemColumnMenu.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // barItemColumnChooser
            // 
            this.barItemColumnChooser.Caption = "Column Chooser...";
            this.barItemColumnChooser.Id = 17;
            this.barItemColumnChooser.ImageIndex = 21;
            this.barItemColumnChooser.Name = "barItemColumnChooser";
            this.barItemColumnChooser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFieldPicker_ItemClick);
            // 
            // barItemCustomColumns
            // 
            this.barItemCustomColumns.Caption = "Custom Columns...";
            this.barItemCustomColumns.Id = 44;
            this.barItemCustomColumns.ImageIndex = 30;
            this.barItemCustomColumns.Name = "barItemCustomColumns";
            this.barItemCustomColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCustomFields_ItemClick);
            // 
            // barItemColumnAutoWidth
            // 
            this.barItemColumnAutoWidth.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemColumnAutoWidth.Caption = "Column Auto-Width";
            this.barItemColumnAutoWidth.Id = 42;
            this.barItemColumnAutoWidth.ImageIndex = 20;
            this.barItemColumnAutoWidth.Name = "barItemColumnAutoWidth";
            this.barItemColumnAutoWidth.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemColumnAutoWidth_ItemClick);
            // 
            // barItemAddMissingColumns
            // 
            this.barItemAddMissingColumns.Caption = "Add missing Columns...";
            this.barItemAddMissingColumns.Id = 52;
            this.barItemAddMissingColumns.ImageIndex = 29;
            this.barItemAddMissingColumns.Name = "barItemAddMissingColumns";
            this.barItemAddMissingColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAddMissingColumns_ItemClick);
            // 
            // barItemResetColumns
            // 
            this.barItemResetColumns.Caption = "Reset Columns...";
            this.barItemResetColumns.Id = 22;
            this.barItemResetColumns.ImageIndex = 31;
            this.barItemResetColumns.Name = "barItemResetColumns";
            this.barItemResetColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemResetLayoutPresentationXml_ItemClick);
            // 
            // barItemShowSystemColumns
            // 
            this.barItemShowSystemColumns.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemShowSystemColumns.Caption = "Show System Columns";
            this.barItemShowSystemColumns.Id = 13;
            this.barItemShowSystemColumns.Name = "barItemShowSystemColumns";
            this.barItemShowSystemColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShowSystemColumns_ItemClick);
            // 
            // barItemLayoutMenu
            // 
            this.barItemLayoutMenu.Caption = "Layout";
            this.barItemLayoutMenu.Id = 9;
            this.barItemLayoutMenu.ImageIndex = 22;
            this.barItemLayoutMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemLayoutInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemQueryEditor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemLayoutEditor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSaveSettings, true)});
            this.barItemLayoutMenu.Name = "barItemLayoutMenu";
            // 
            // barItemLayoutInfo
            // 
            this.barItemLayoutInfo.Caption = "Layout Info...";
            this.barItemLayoutInfo.Id = 30;
            this.barItemLayoutInfo.ImageIndex = 26;
            this.barItemLayoutInfo.Name = "barItemLayoutInfo";
            this.barItemLayoutInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemLayoutInfo_ItemClick);
            // 
            // barItemQueryEditor
            // 
            this.barItemQueryEditor.Caption = "Query Editor...";
            this.barItemQueryEditor.Id = 0;
            this.barItemQueryEditor.ImageIndex = 28;
            this.barItemQueryEditor.Name = "barItemQueryEditor";
            this.barItemQueryEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemQueryEditor_ItemClick);
            // 
            // barItemLayoutEditor
            // 
            this.barItemLayoutEditor.Caption = "Layout Editor...";
            this.barItemLayoutEditor.Id = 2;
            this.barItemLayoutEditor.ImageIndex = 25;
            this.barItemLayoutEditor.Name = "barItemLayoutEditor";
            this.barItemLayoutEditor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarItemLayoutEditor_ItemClick);
            // 
            // barItemSaveSettings
            // 
            this.barItemSaveSettings.Caption = "Save Layout...";
            this.barItemSaveSettings.Id = 3;
            this.barItemSaveSettings.ImageIndex = 27;
            this.barItemSaveSettings.Name = "barItemSaveSettings";
            this.barItemSaveSettings.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSaveSettings_ItemClick);
            // 
            // barItemOptionMenu
            // 
            this.barItemOptionMenu.Caption = "Options";
            this.barItemOptionMenu.Id = 10;
            this.barItemOptionMenu.ImageIndex = 35;
            this.barItemOptionMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMultiSelectStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShowBands, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShowGroupRowTotals, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShowRowTotals)});
            this.barItemOptionMenu.Name = "barItemOptionMenu";
            // 
            // barItemMultiSelectStatus
            // 
            this.barItemMultiSelectStatus.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemMultiSelectStatus.Caption = "Multi-Select";
            this.barItemMultiSelectStatus.Id = 55;
            this.barItemMultiSelectStatus.Name = "barItemMultiSelectStatus";
            this.barItemMultiSelectStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemMultiSelectStatus_ItemClick);
            // 
            // barItemShowBands
            // 
            this.barItemShowBands.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemShowBands.Caption = "Show Bands";
            this.barItemShowBands.Id = 54;
            this.barItemShowBands.Name = "barItemShowBands";
            this.barItemShowBands.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShowBands_ItemClick);
            // 
            // barItemShowGroupRowTotals
            // 
            this.barItemShowGroupRowTotals.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemShowGroupRowTotals.Caption = "Show Group Row Totals";
            this.barItemShowGroupRowTotals.Id = 12;
            this.barItemShowGroupRowTotals.Name = "barItemShowGroupRowTotals";
            this.barItemShowGroupRowTotals.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShowGroupRowTotals_ItemClick);
            // 
            // barItemShowRowTotals
            // 
            this.barItemShowRowTotals.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barItemShowRowTotals.Caption = "Show Row Totals";
            this.barItemShowRowTotals.Id = 11;
            this.barItemShowRowTotals.Name = "barItemShowRowTotals";
            this.barItemShowRowTotals.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShowRowTotals_ItemClick);
            // 
            // barItemAddRow
            // 
            this.barItemAddRow.Caption = "Add ";
            this.barItemAddRow.Enabled = false;
            this.barItemAddRow.Id = 8;
            this.barItemAddRow.ImageIndex = 1;
            this.barItemAddRow.Name = "barItemAddRow";
            this.barItemAddRow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barItemAddRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAddRow_ItemClick);
            // 
            // barItemEditRow
            // 
            this.barItemEditRow.Caption = "Edit ";
            this.barItemEditRow.Enabled = false;
            this.barItemEditRow.Id = 12;
            this.barItemEditRow.ImageIndex = 0;
            this.barItemEditRow.Name = "barItemEditRow";
            this.barItemEditRow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barItemEditRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemEdit_ItemClick);
            // 
            // barItemRemoveRow
            // 
            this.barItemRemoveRow.Caption = "Remove ";
            this.barItemRemoveRow.Enabled = false;
            this.barItemRemoveRow.Id = 13;
            this.barItemRemoveRow.ImageIndex = 2;
            this.barItemRemoveRow.Name = "barItemRemoveRow";
            this.barItemRemoveRow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barItemRemoveRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRemove_ItemClick);
            // 
            // barItemCopy
            // 
            this.barItemCopy.Caption = "Copy ";
            this.barItemCopy.Enabled = false;
            this.barItemCopy.Id = 48;
            this.barItemCopy.ImageIndex = 33;
            this.barItemCopy.Name = "barItemCopy";
            this.barItemCopy.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barItemCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopy_ItemClick);
            // 
            // barItemSaveChanges
            // 
            this.barItemSaveChanges.Caption = "Save ";
            this.barItemSaveChanges.Enabled = false;
            this.barItemSaveChanges.Id = 53;
            this.barItemSaveChanges.ImageIndex = 27;
            this.barItemSaveChanges.Name = "barItemSaveChanges";
            this.barItemSaveChanges.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barItemSaveChanges.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSaveChanges_ItemClick);
            // 
            // barItemRefresh
            // 
            this.barItemRefresh.Caption = "Refresh ";
            this.barItemRefresh.Enabled = false;
            this.barItemRefresh.Id = 23;
            this.barItemRefresh.ImageIndex = 34;
            this.barItemRefresh.Name = "barItemRefresh";
            this.barItemRefresh.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barItemRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemRefresh_ItemClick);
            // 
            // barItemGridInfo
            // 
            this.barItemGridInfo.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barItemGridInfo.Caption = "0 Rows";
            this.barItemGridInfo.Id = 7;
            this.barItemGridInfo.Name = "barItemGridInfo";
            this.barItemGridInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            this.imageList.Images.SetKeyName(10, "");
            this.imageList.Images.SetKeyName(11, "");
            this.imageList.Images.SetKeyName(12, "");
            this.imageList.Images.SetKeyName(13, "");
            this.imageList.Images.SetKeyName(14, "");
            this.imageList.Images.SetKeyName(15, "");
            this.imageList.Images.SetKeyName(16, "");
            this.imageList.Images.SetKeyName(17, "");
            this.imageList.Images.SetKeyName(18, "");
            this.imageList.Images.SetKeyName(19, "");
            this.imageList.Images.SetKeyName(20, "");
            this.imageList.Images.SetKeyName(21, "");
            this.imageList.Images.SetKeyName(22, "");
            this.imageList.Images.SetKeyName(23, "");
            this.imageList.Images.SetKeyName(24, "");
            this.imageList.Images.SetKeyName(25, "");
            this.imageList.Images.SetKeyName(26, "");
            this.imageList.Images.SetKeyName(27, "Save_03.ico");
            this.imageList.Images.SetKeyName(28, "");
            this.imageList.Images.SetKeyName(29, "");
            this.imageList.Images.SetKeyName(30, "");
            this.imageList.Images.SetKeyName(31, "");
            this.imageList.Images.SetKeyName(32, "");
            this.imageList.Images.SetKeyName(33, "Copy_Row_01.ico");
            this.imageList.Images.SetKeyName(34, "Refresh_05.ico");
            this.imageList.Images.SetKeyName(35, "Document2.ico");
            // 
            // barItemBestFitColumn
            // 
            this.barItemBestFitColumn.Caption = "Column Best Fit";
            this.barItemBestFitColumn.Id = 16;
            this.barItemBestFitColumn.ImageIndex = 19;
            this.barItemBestFitColumn.Name = "barItemBestFitColumn";
            this.barItemBestFitColumn.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barItemBestFitColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemBestFitColumn_ItemClick);
            // 
            // gridPopupMenu
            // 
            this.gridPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemGroupingMenu, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemBestFitColumn, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemColumnAutoWidth),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemColumnChooser),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrintPreview),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemLayoutInfo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemQueryEditor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemLayoutEditor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCustomColumns, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemResetColumns, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAddMissingColumns),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShowBands),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemMultiSelectStatus)});
            this.gridPopupMenu.Manager = this.gridBarManager;
            this.gridPopupMenu.MenuAppearance.Menu.ForeColor = System.Drawing.Color.Black;
            this.gridPopupMenu.MenuAppearance.Menu.Options.UseForeColor = true;
            this.gridPopupMenu.MenuAppearance.MenuBar.ForeColor = System.Drawing.Color.Black;
            this.gridPopupMenu.MenuAppearance.MenuBar.Options.UseForeColor = true;
            this.gridPopupMenu.Name = "gridPopupMenu";
            // 
            // panelGrid
            // 
            this.panelGrid.BackColor = System.Drawing.Color.Transparent;
            this.panelGrid.Controls.Add(this.gridControl);
            this.panelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGrid.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(0)));
            this.panelGrid.ForeColor = System.Drawing.Color.Black;
            this.panelGrid.Location = new System.Drawing.Point(0, 26);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(477, 232);
            this.panelGrid.TabIndex = 0;
            // 
            // gridLayoutAdapter
            // 
            this.gridLayoutAdapter.DevExpressGrid = this.gridControl;
            // 
            // mnuGrid
            // 
            this.mnuGrid.Id = -1;
            this.mnuGrid.Name = "mnuGrid";
            // 
            // QualaLinGrid
            // 
            this.Controls.Add(this.panelGrid);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "QualaLinGrid";
            this.Size = new System.Drawing.Size(477, 258);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.QualaLinGrid_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bandedGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPopupMenu)).EndInit();
            this.panelGrid.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
