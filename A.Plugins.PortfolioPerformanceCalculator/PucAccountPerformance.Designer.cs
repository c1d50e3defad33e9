namespace A.Plugins.PortfolioPerformanceCalculator
{
	using global::System.ComponentModel;
	using global::QualaLin.Visual.Controls;
	using global::DevExpress.Utils;
	using global::DevExpress.Data;
	using global::DevExpress.XtraEditors.Controls;
	using global::DevExpress.XtraEditors.Repository;
	using global::DevExpress.XtraBars;
	using global::A.Components.PortfolioPerformanceCalculator;
	using global::DevExpress.XtraCharts;
	using global::System.Collections.Generic;
	using global::System.Drawing;
	using global::System.Windows.Forms;
	using global::A.BusinessObjects.PortfolioPerformanceCalculator;
	
    partial class PucAccountPerformance
    {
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
            if (disposing && (components != null))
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
			QualaLinButton btnClose;
			SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
			ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
			ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PucAccountPerformance));
			BarManagerExtension barManagerExtension1 = new QualaLin.Visual.Controls.BarManagerExtension();
			XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
			DevExpress.XtraCharts.PaletteEntry paletteEntry1 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(146)))), ((int)(((byte)(30))))), System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(188)))), ((int)(((byte)(88))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry2 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(168)))), ((int)(((byte)(9))))), System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(201)))), ((int)(((byte)(67))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry3 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(173)))), ((int)(((byte)(58))))), System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(173)))), ((int)(((byte)(58))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry4 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(76)))), ((int)(((byte)(27))))), System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(76)))), ((int)(((byte)(27))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry5 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(199)))), ((int)(((byte)(70))))), System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(238)))), ((int)(((byte)(82))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry6 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(58)))), ((int)(((byte)(23))))), System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(86)))), ((int)(((byte)(49))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry7 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(136)))), ((int)(((byte)(0))))), System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(171)))), ((int)(((byte)(27))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry8 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(161)))), ((int)(((byte)(0))))), System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(194)))), ((int)(((byte)(0))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry9 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(159)))), ((int)(((byte)(113))))), System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(194)))), ((int)(((byte)(141))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry10 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(172)))), ((int)(((byte)(104))))), System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(202)))), ((int)(((byte)(134))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry11 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(192)))), ((int)(((byte)(192))))), System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(227)))), ((int)(((byte)(181))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry12 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(147)))), ((int)(((byte)(115))))), System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(175)))), ((int)(((byte)(149))))));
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
			Series series1 = new DevExpress.XtraCharts.Series();
			StackedBarSeriesLabel stackedBarSeriesLabel1 = new DevExpress.XtraCharts.StackedBarSeriesLabel();
			StackedBarSeriesView stackedBarSeriesView1 = new DevExpress.XtraCharts.StackedBarSeriesView();
			SeriesPoint seriesPoint1 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 6, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint2 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 1, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint3 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 2, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint4 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 3, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint5 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 4, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint6 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 5, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(-200))});
			SeriesPoint seriesPoint7 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 6, 7, 0, 0, 0, 0), new object[] {
			((object)(-200)),
			((object)(0))});
			SeriesPoint seriesPoint8 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 7, 7, 0, 0, 0, 0), new object[] {
			((object)(-500)),
			((object)(0))});
			SeriesPoint seriesPoint9 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 8, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint10 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 9, 7, 0, 0, 0, 0), new object[] {
			((object)(-200)),
			((object)(-200))});
			SeriesPoint seriesPoint11 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 10, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint12 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 11, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint13 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 7, 0, 0, 0, 0), new object[] {
			((object)(-100)),
			((object)(0))});
			Series series2 = new DevExpress.XtraCharts.Series();
			StackedBarSeriesLabel stackedBarSeriesLabel2 = new DevExpress.XtraCharts.StackedBarSeriesLabel();
			StackedBarSeriesView stackedBarSeriesView2 = new DevExpress.XtraCharts.StackedBarSeriesView();
			SeriesPoint seriesPoint14 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 6, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint15 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 1, 7, 0, 0, 0, 0), new object[] {
			((object)(100)),
			((object)(100))});
			SeriesPoint seriesPoint16 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 2, 7, 0, 0, 0, 0), new object[] {
			((object)(200)),
			((object)(100))});
			SeriesPoint seriesPoint17 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 3, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint18 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 4, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint19 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 5, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint20 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 6, 7, 0, 0, 0, 0), new object[] {
			((object)(200)),
			((object)(0))});
			SeriesPoint seriesPoint21 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 7, 7, 0, 0, 0, 0), new object[] {
			((object)(400)),
			((object)(0))});
			SeriesPoint seriesPoint22 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 8, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint23 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 9, 7, 0, 0, 0, 0), new object[] {
			((object)(300)),
			((object)(0))});
			SeriesPoint seriesPoint24 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 10, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint25 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 11, 7, 0, 0, 0, 0), new object[] {
			((object)(0)),
			((object)(0))});
			SeriesPoint seriesPoint26 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 7, 0, 0, 0, 0), new object[] {
			((object)(100)),
			((object)(0))});
			Series series3 = new DevExpress.XtraCharts.Series();
			PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
			AreaSeriesView areaSeriesView1 = new DevExpress.XtraCharts.AreaSeriesView();
			SeriesPoint seriesPoint27 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 2, 6, 0, 0, 0, 0), new object[] {
			((object)(100))});
			SeriesPoint seriesPoint28 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 4, 7, 0, 0, 0, 0), new object[] {
			((object)(100))});
			SeriesPoint seriesPoint29 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 7, 7, 0, 0, 0, 0), new object[] {
			((object)(300))});
			SeriesPoint seriesPoint30 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 10, 7, 0, 0, 0, 0), new object[] {
			((object)(200))});
			SeriesPoint seriesPoint31 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 7, 0, 0, 0, 0), new object[] {
			((object)(400))});
			SeriesPoint seriesPoint32 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 1, 7, 0, 0, 0, 0), new object[] {
			((object)(0))});
			Series series4 = new DevExpress.XtraCharts.Series();
			PointSeriesLabel pointSeriesLabel2 = new DevExpress.XtraCharts.PointSeriesLabel();
			LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
			SeriesPoint seriesPoint33 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 1, 6, 0, 0, 0, 0), new object[] {
			((object)(1000)),
			((object)(1000))});
			SeriesPoint seriesPoint34 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 4, 7, 0, 0, 0, 0), new object[] {
			((object)(1000)),
			((object)(1000))});
			SeriesPoint seriesPoint35 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 7, 7, 0, 0, 0, 0), new object[] {
			((object)(1200)),
			((object)(1000))});
			SeriesPoint seriesPoint36 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 10, 7, 0, 0, 0, 0), new object[] {
			((object)(1100)),
			((object)(1300))});
			SeriesPoint seriesPoint37 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 11, 7, 0, 0, 0, 0), new object[] {
			((object)(1500))});
			SeriesPoint seriesPoint38 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2008, 12, 7, 0, 0, 0, 0), new object[] {
			((object)(1100))});
			ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
			XYDiagram xyDiagram2 = new DevExpress.XtraCharts.XYDiagram();
			DevExpress.XtraCharts.PaletteEntry paletteEntry13 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(199)))), ((int)(((byte)(70))))), System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(199)))), ((int)(((byte)(70))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry14 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(173)))), ((int)(((byte)(58))))), System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(173)))), ((int)(((byte)(58))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry15 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(199)))), ((int)(((byte)(70))))), System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(238)))), ((int)(((byte)(82))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry16 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(58)))), ((int)(((byte)(23))))), System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(86)))), ((int)(((byte)(49))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry17 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(136)))), ((int)(((byte)(0))))), System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(171)))), ((int)(((byte)(27))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry18 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(161)))), ((int)(((byte)(0))))), System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(194)))), ((int)(((byte)(0))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry19 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(159)))), ((int)(((byte)(113))))), System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(194)))), ((int)(((byte)(141))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry20 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(172)))), ((int)(((byte)(104))))), System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(202)))), ((int)(((byte)(134))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry21 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(192)))), ((int)(((byte)(192))))), System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(227)))), ((int)(((byte)(181))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry22 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(147)))), ((int)(((byte)(115))))), System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(175)))), ((int)(((byte)(149))))));
			DevExpress.XtraCharts.Palette palette2 = new DevExpress.XtraCharts.Palette(new DevExpress.XtraCharts.PaletteEntry[] {
            paletteEntry13,
            paletteEntry14,
            paletteEntry15,
            paletteEntry16,
            paletteEntry17,
            paletteEntry18,
            paletteEntry19,
            paletteEntry20,
            paletteEntry21,
            paletteEntry22});
			DevExpress.XtraCharts.PaletteEntry paletteEntry23 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(173)))), ((int)(((byte)(58))))), System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(173)))), ((int)(((byte)(58))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry24 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(76)))), ((int)(((byte)(27))))), System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(76)))), ((int)(((byte)(27))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry25 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(199)))), ((int)(((byte)(70))))), System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(238)))), ((int)(((byte)(82))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry26 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(58)))), ((int)(((byte)(23))))), System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(86)))), ((int)(((byte)(49))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry27 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(136)))), ((int)(((byte)(0))))), System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(171)))), ((int)(((byte)(27))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry28 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(161)))), ((int)(((byte)(0))))), System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(194)))), ((int)(((byte)(0))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry29 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(159)))), ((int)(((byte)(113))))), System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(194)))), ((int)(((byte)(141))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry30 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(206)))), ((int)(((byte)(172)))), ((int)(((byte)(104))))), System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(202)))), ((int)(((byte)(134))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry31 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(192)))), ((int)(((byte)(192))))), System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(227)))), ((int)(((byte)(181))))));
			DevExpress.XtraCharts.PaletteEntry paletteEntry32 = new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(147)))), ((int)(((byte)(115))))), System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(175)))), ((int)(((byte)(149))))));
			DevExpress.XtraCharts.Palette palette3 = new DevExpress.XtraCharts.Palette(new DevExpress.XtraCharts.PaletteEntry[] {
            paletteEntry23,
            paletteEntry24,
            paletteEntry25,
            paletteEntry26,
            paletteEntry27,
            paletteEntry28,
            paletteEntry29,
            paletteEntry30,
            paletteEntry31,
            paletteEntry32});
			Series series5 = new DevExpress.XtraCharts.Series();
			PointSeriesLabel pointSeriesLabel3 = new DevExpress.XtraCharts.PointSeriesLabel();
			AreaSeriesView areaSeriesView2 = new DevExpress.XtraCharts.AreaSeriesView();
			SeriesPoint seriesPoint39 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 1, 1, 0, 0, 0, 0), new object[] {
			((object)(1000))});
			SeriesPoint seriesPoint40 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 2, 1, 0, 0, 0, 0), new object[] {
			((object)(1100))});
			SeriesPoint seriesPoint41 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 3, 1, 0, 0, 0, 0), new object[] {
			((object)(1300))});
			SeriesPoint seriesPoint42 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 4, 1, 0, 0, 0, 0), new object[] {
			((object)(1200))});
			SeriesPoint seriesPoint43 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 5, 1, 0, 0, 0, 0), new object[] {
			((object)(1400))});
			SeriesPoint seriesPoint44 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 6, 1, 0, 0, 0, 0), new object[] {
			((object)(1100))});
			Series series6 = new DevExpress.XtraCharts.Series();
			PointSeriesLabel pointSeriesLabel4 = new DevExpress.XtraCharts.PointSeriesLabel();
			AreaSeriesView areaSeriesView3 = new DevExpress.XtraCharts.AreaSeriesView();
			SeriesPoint seriesPoint45 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 1, 1, 0, 0, 0, 0), new object[] {
			((object)(0))});
			SeriesPoint seriesPoint46 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 2, 1, 0, 0, 0, 0), new object[] {
			((object)(100))});
			SeriesPoint seriesPoint47 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 3, 1, 0, 0, 0, 0), new object[] {
			((object)(300))});
			SeriesPoint seriesPoint48 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 4, 1, 0, 0, 0, 0), new object[] {
			((object)(200))});
			SeriesPoint seriesPoint49 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 5, 1, 0, 0, 0, 0), new object[] {
			((object)(400))});
			SeriesPoint seriesPoint50 = new DevExpress.XtraCharts.SeriesPoint(new System.DateTime(2005, 6, 1, 0, 0, 0, 0), new object[] {
			((object)(100))});
			AreaSeriesView areaSeriesView4 = new DevExpress.XtraCharts.AreaSeriesView();
			ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
			this.barManagerCashFlows = new DevExpress.XtraBars.BarManager(this.components);
			this.barItemCopyCashFlowsToExcel = new DevExpress.XtraBars.BarButtonItem();
			btnClose = new QualaLin.Visual.Controls.QualaLinButton();
			this.qualaLinFooter = new QualaLin.Visual.Controls.QualaLinFooter();
			this.qualaLinHeader = new QualaLin.Visual.Controls.QualaLinHeader();
			this.qualaLinGridCashFlows = new QualaLin.Visual.Controls.QualaLinGrid();
			this.chartTop = new DevExpress.XtraCharts.ChartControl();
			this.lblDataRangeDescription2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblDataRangeDescription = new System.Windows.Forms.Label();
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
			this.lkpTransactionType = new QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit();
			this.repositoryItemEnfOfMonthEdit = new QualaLin.Visual.Controls.RepositoryItemQualaLinTimeEdit();
			this.qualaLinGroupControl1 = new QualaLin.Visual.Controls.QualaLinGroupControl();
			this.qualaLinGroupControl2 = new QualaLin.Visual.Controls.QualaLinGroupControl();
			this.qualaLinSplitContainer1 = new QualaLin.Visual.Controls.QualaLinSplitContainer();
			this.qualaLinSplitContainer2 = new QualaLin.Visual.Controls.QualaLinSplitContainer();
			this.chartBottom = new DevExpress.XtraCharts.ChartControl();
			((System.ComponentModel.ISupportInitialize)(this.barManagerCashFlows)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).BeginInit();
			this.qualaLinFooter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGridCashFlows)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chartTop)).BeginInit();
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
			((System.ComponentModel.ISupportInitialize)(this.lkpTransactionType)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemEnfOfMonthEdit)).BeginInit();
			this.qualaLinGroupControl1.SuspendLayout();
			this.qualaLinGroupControl2.SuspendLayout();
			this.qualaLinSplitContainer1.Panel1.SuspendLayout();
			this.qualaLinSplitContainer1.Panel2.SuspendLayout();
			this.qualaLinSplitContainer1.SuspendLayout();
			this.qualaLinSplitContainer2.Panel1.SuspendLayout();
			this.qualaLinSplitContainer2.Panel2.SuspendLayout();
			this.qualaLinSplitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chartBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(areaSeriesView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(series6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(areaSeriesView3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(areaSeriesView4)).BeginInit();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnClose.Kind = QualaLin.Visual.Controls.QualaLinButtonStyle.Close;
			btnClose.Location = new System.Drawing.Point(700, 7);
			btnClose.Name = "btnClose";
			btnClose.Size = new System.Drawing.Size(80, 24);
			btnClose.TabIndex = 1;
			// 
			// barManagerCashFlows
			// 
			this.barManagerCashFlows.DockingEnabled = false;
			this.barManagerCashFlows.Form = this;
			this.barManagerCashFlows.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemCopyCashFlowsToExcel});
			this.barManagerCashFlows.MaxItemId = 2;
			// 
			// barItemCopyCashFlowsToExcel
			// 
			this.barItemCopyCashFlowsToExcel.Caption = "Copy To Ecxel";
			this.barItemCopyCashFlowsToExcel.Glyph = ((System.Drawing.Image)(resources.GetObject("barItemCopyCashFlowsToExcel.Glyph")));
			this.barItemCopyCashFlowsToExcel.Id = 1;
			this.barItemCopyCashFlowsToExcel.Name = "barItemCopyCashFlowsToExcel";
			superToolTip1.FixedTooltipWidth = false;
			toolTipTitleItem1.Text = "Copy Cash Flows to Clipboard";
			toolTipItem1.LeftIndent = 6;
			toolTipItem1.Text = "After copying cash flows to clipboard you can paste it to Excel and use the XIRR f" +
				"unction to verify the results.";
			superToolTip1.Items.Add(toolTipTitleItem1);
			superToolTip1.Items.Add(toolTipItem1);
			this.barItemCopyCashFlowsToExcel.SuperTip = superToolTip1;
			this.barItemCopyCashFlowsToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyCashFlowsToExcel_ItemClick);
			// 
			// qualaLinFooter
			// 
			this.qualaLinFooter.ComponentHost = this;
			this.qualaLinFooter.Controls.Add(btnClose);
			this.qualaLinFooter.IsInfoButtonVisible = false;
			this.qualaLinFooter.Location = new System.Drawing.Point(0, 535);
			this.qualaLinFooter.Name = "qualaLinFooter";
			this.qualaLinFooter.Size = new System.Drawing.Size(792, 37);
			this.qualaLinFooter.TabIndex = 1;
			// 
			// qualaLinHeader
			// 
			this.qualaLinHeader.ComponentHost = this;
			this.qualaLinHeader.Image = ((System.Drawing.Image)(resources.GetObject("qualaLinHeader.Image")));
			this.qualaLinHeader.ImageOffset = new System.Drawing.Point(0, 1);
			this.qualaLinHeader.Location = new System.Drawing.Point(0, 0);
			this.qualaLinHeader.Name = "qualaLinHeader";
			this.qualaLinHeader.Size = new System.Drawing.Size(792, 42);
			// 
			// qualaLinGridCashFlows
			// 
			this.qualaLinGridCashFlows.AutoSize = true;
			this.qualaLinGridCashFlows.Dock = System.Windows.Forms.DockStyle.Fill;
			barManagerExtension1.BarManager = this.barManagerCashFlows;
			this.qualaLinGridCashFlows.GridBarManagerExtensionList.Add(barManagerExtension1);
			this.qualaLinGridCashFlows.GridEntityEditSupport.DataModifySettings.AfterPersistAction = QualaLin.Visual.Core.RefreshActionEnum.RefreshEntitySet;
			this.qualaLinGridCashFlows.GridEntityEditSupport.DataModifySettings.BeforeModifyAction = QualaLin.Visual.Core.RefreshActionEnum.RefreshEntitySet;
			this.qualaLinGridCashFlows.GridEntityEditSupport.DataModifySettings.IsPersistAfterModify = false;
			this.qualaLinGridCashFlows.GridEntityEditSupport.EditEntityPluginGuid = "";
			this.qualaLinGridCashFlows.GridEntityEditSupport.IsAutoSaveEntityChanges = false;
			this.qualaLinGridCashFlows.GridEntityEditSupport.IsAutoValidateEntity = false;
			this.qualaLinGridCashFlows.GridEntityEditSupport.IsUseEditEntityPlugin = false;
			this.qualaLinGridCashFlows.GridLayout.BindingName = "Account.Performance.CashFlows";
			this.qualaLinGridCashFlows.GridLayout.IsLoadDataOnInitialize = false;
			this.qualaLinGridCashFlows.GridPrintInfo.IsLandscape = false;
			this.qualaLinGridCashFlows.Location = new System.Drawing.Point(0, 24);
			this.qualaLinGridCashFlows.Name = "qualaLinGridCashFlows";
			this.qualaLinGridCashFlows.Size = new System.Drawing.Size(189, 278);
			this.qualaLinGridCashFlows.TabIndex = 50;
			this.qualaLinGridCashFlows.GetData += new QualaLin.Visual.Controls.GetDataEventHandler(this.qualaLinGridCashFlows_GetData);
			// 
			// chartTop
			// 
			this.chartTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
			this.chartTop.Border.Visible = false;
			xyDiagram1.AxisY.Color = System.Drawing.Color.Sienna;
			xyDiagram1.AxisY.Interlaced = true;
			xyDiagram1.AxisY.Tickmarks.Length = 4;
			xyDiagram1.AxisY.Tickmarks.MinorVisible = false;
			xyDiagram1.AxisY.NumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
			xyDiagram1.AxisY.NumericOptions.Precision = 0;
			xyDiagram1.AxisX.Color = System.Drawing.Color.Sienna;
			xyDiagram1.AxisX.DateTimeMeasureUnit = DevExpress.XtraCharts.DateTimeMeasurementUnit.Quarter;
			xyDiagram1.AxisX.Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			xyDiagram1.AxisX.DateTimeOptions.FormatString = "MMM yy";
			xyDiagram1.AxisX.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.Custom;
			xyDiagram1.AxisX.Tickmarks.MinorVisible = false;
			xyDiagram1.AxisX.Title.TextColor = System.Drawing.Color.Black;
			xyDiagram1.AxisX.Title.Antialiasing = false;
			xyDiagram1.AxisX.Title.Text = "";
			xyDiagram1.AxisX.Title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			xyDiagram1.Shadow.Visible = true;
			this.chartTop.Diagram = xyDiagram1;
			this.chartTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartTop.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
			this.chartTop.Legend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
			this.chartTop.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Right;
			this.chartTop.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
			this.chartTop.Location = new System.Drawing.Point(0, 0);
			this.chartTop.Name = "chartTop";
			this.chartTop.PaletteName = "Galmeno";
			this.chartTop.PaletteRepository.Add("Galmeno", palette1);
			series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
			series1.PointOptionsTypeName = "PointOptions";
			stackedBarSeriesLabel1.HiddenSerializableString = "to be serialized";
			stackedBarSeriesLabel1.Visible = false;
			series1.Label = stackedBarSeriesLabel1;
			stackedBarSeriesView1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(72)))), ((int)(((byte)(63)))));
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
            seriesPoint28,
            seriesPoint29,
            seriesPoint30,
            seriesPoint31,
            seriesPoint32});
			series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
			series4.PointOptionsTypeName = "PointOptions";
			pointSeriesLabel2.HiddenSerializableString = "to be serialized";
			pointSeriesLabel2.Visible = false;
			series4.Label = pointSeriesLabel2;
			lineSeriesView1.Color = System.Drawing.Color.Sienna;
			lineSeriesView1.LineMarkerOptions.Size = 8;
			series4.View = lineSeriesView1;
			series4.Name = "Market Value";
			series4.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint33,
            seriesPoint34,
            seriesPoint35,
            seriesPoint36,
            seriesPoint37,
            seriesPoint38});
			this.chartTop.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series1,
            series2,
            series3,
            series4});
			this.chartTop.SeriesTemplate.PointOptionsTypeName = "PointOptions";
			this.chartTop.SideBySideBarDistanceFixed = 0;
			this.chartTop.Size = new System.Drawing.Size(600, 243);
			this.chartTop.TabIndex = 4;
			chartTitle1.Antialiasing = false;
			chartTitle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartTitle1.Text = " ";
			chartTitle1.TextColor = System.Drawing.Color.Black;
			this.chartTop.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1});
			// 
			// lblDataRangeDescription2
			// 
			this.lblDataRangeDescription2.AutoEllipsis = true;
			this.lblDataRangeDescription2.ForeColor = System.Drawing.Color.Black;
			this.lblDataRangeDescription2.Location = new System.Drawing.Point(6, 30);
			this.lblDataRangeDescription2.Name = "lblDataRangeDescription2";
			this.lblDataRangeDescription2.Size = new System.Drawing.Size(188, 15);
			this.lblDataRangeDescription2.TabIndex = 40;
			this.lblDataRangeDescription2.Text = "Dates: 12/29/2007-12/29/2007";
			this.lblDataRangeDescription2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.DarkGray;
			this.label4.ForeColor = System.Drawing.Color.DimGray;
			this.label4.Location = new System.Drawing.Point(6, 62);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(173, 1);
			this.label4.TabIndex = 38;
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblDataRangeDescription
			// 
			this.lblDataRangeDescription.AutoEllipsis = true;
			this.lblDataRangeDescription.ForeColor = System.Drawing.Color.Navy;
			this.lblDataRangeDescription.Location = new System.Drawing.Point(6, 45);
			this.lblDataRangeDescription.Name = "lblDataRangeDescription";
			this.lblDataRangeDescription.Size = new System.Drawing.Size(167, 15);
			this.lblDataRangeDescription.TabIndex = 37;
			this.lblDataRangeDescription.Text = "Term: 99 years 365 days";
			this.lblDataRangeDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.DarkGray;
			this.label2.ForeColor = System.Drawing.Color.DimGray;
			this.label2.Location = new System.Drawing.Point(6, 111);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(173, 1);
			this.label2.TabIndex = 35;
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTotalReturn
			// 
			this.lblTotalReturn.AutoEllipsis = true;
			this.lblTotalReturn.ForeColor = System.Drawing.Color.Navy;
			this.lblTotalReturn.Location = new System.Drawing.Point(103, 64);
			this.lblTotalReturn.Name = "lblTotalReturn";
			this.lblTotalReturn.Size = new System.Drawing.Size(83, 15);
			this.lblTotalReturn.TabIndex = 32;
			this.lblTotalReturn.Text = "9234.23%";
			this.lblTotalReturn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAnnualReturn
			// 
			this.lblAnnualReturn.AutoEllipsis = true;
			this.lblAnnualReturn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAnnualReturn.ForeColor = System.Drawing.Color.Black;
			this.lblAnnualReturn.Location = new System.Drawing.Point(103, 94);
			this.lblAnnualReturn.Name = "lblAnnualReturn";
			this.lblAnnualReturn.Size = new System.Drawing.Size(83, 15);
			this.lblAnnualReturn.TabIndex = 31;
			this.lblAnnualReturn.Text = "12.23%";
			this.lblAnnualReturn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBeginningMarketValue
			// 
			this.lblBeginningMarketValue.AllowDrop = true;
			this.lblBeginningMarketValue.AutoEllipsis = true;
			this.lblBeginningMarketValue.ForeColor = System.Drawing.Color.Black;
			this.lblBeginningMarketValue.Location = new System.Drawing.Point(103, 113);
			this.lblBeginningMarketValue.Name = "lblBeginningMarketValue";
			this.lblBeginningMarketValue.Size = new System.Drawing.Size(83, 15);
			this.lblBeginningMarketValue.TabIndex = 30;
			this.lblBeginningMarketValue.Text = "9,999,999";
			this.lblBeginningMarketValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblMonthlylReturn
			// 
			this.lblMonthlylReturn.AutoEllipsis = true;
			this.lblMonthlylReturn.ForeColor = System.Drawing.Color.Black;
			this.lblMonthlylReturn.Location = new System.Drawing.Point(103, 79);
			this.lblMonthlylReturn.Name = "lblMonthlylReturn";
			this.lblMonthlylReturn.Size = new System.Drawing.Size(83, 15);
			this.lblMonthlylReturn.TabIndex = 29;
			this.lblMonthlylReturn.Text = "0.98%";
			this.lblMonthlylReturn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblEndingMarketValue
			// 
			this.lblEndingMarketValue.AutoEllipsis = true;
			this.lblEndingMarketValue.ForeColor = System.Drawing.Color.Black;
			this.lblEndingMarketValue.Location = new System.Drawing.Point(103, 173);
			this.lblEndingMarketValue.Name = "lblEndingMarketValue";
			this.lblEndingMarketValue.Size = new System.Drawing.Size(83, 15);
			this.lblEndingMarketValue.TabIndex = 28;
			this.lblEndingMarketValue.Text = "9,999,999";
			this.lblEndingMarketValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblGainOrLoss
			// 
			this.lblGainOrLoss.AutoEllipsis = true;
			this.lblGainOrLoss.ForeColor = System.Drawing.Color.Olive;
			this.lblGainOrLoss.Location = new System.Drawing.Point(103, 158);
			this.lblGainOrLoss.Name = "lblGainOrLoss";
			this.lblGainOrLoss.Size = new System.Drawing.Size(83, 15);
			this.lblGainOrLoss.TabIndex = 27;
			this.lblGainOrLoss.Text = "+9,999,999";
			this.lblGainOrLoss.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProceeds
			// 
			this.lblProceeds.AutoEllipsis = true;
			this.lblProceeds.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblProceeds.Location = new System.Drawing.Point(103, 143);
			this.lblProceeds.Name = "lblProceeds";
			this.lblProceeds.Size = new System.Drawing.Size(83, 15);
			this.lblProceeds.TabIndex = 26;
			this.lblProceeds.Text = "-9,999,999";
			this.lblProceeds.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblInvestments
			// 
			this.lblInvestments.AutoEllipsis = true;
			this.lblInvestments.ForeColor = System.Drawing.Color.Green;
			this.lblInvestments.Location = new System.Drawing.Point(103, 128);
			this.lblInvestments.Name = "lblInvestments";
			this.lblInvestments.Size = new System.Drawing.Size(83, 15);
			this.lblInvestments.TabIndex = 25;
			this.lblInvestments.Text = "+9,999,999";
			this.lblInvestments.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblGainOrLossCaption
			// 
			this.lblGainOrLossCaption.ForeColor = System.Drawing.Color.Olive;
			this.lblGainOrLossCaption.Location = new System.Drawing.Point(-3, 158);
			this.lblGainOrLossCaption.Name = "lblGainOrLossCaption";
			this.lblGainOrLossCaption.Size = new System.Drawing.Size(107, 15);
			this.lblGainOrLossCaption.TabIndex = 21;
			this.lblGainOrLossCaption.Text = "Gain/Loss";
			this.lblGainOrLossCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblProceedsCaption
			// 
			this.lblProceedsCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.lblProceedsCaption.Location = new System.Drawing.Point(-3, 143);
			this.lblProceedsCaption.Name = "lblProceedsCaption";
			this.lblProceedsCaption.Size = new System.Drawing.Size(107, 15);
			this.lblProceedsCaption.TabIndex = 19;
			this.lblProceedsCaption.Text = "Withdrawals";
			this.lblProceedsCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblInvestmentsCaption
			// 
			this.lblInvestmentsCaption.ForeColor = System.Drawing.Color.Green;
			this.lblInvestmentsCaption.Location = new System.Drawing.Point(-3, 128);
			this.lblInvestmentsCaption.Name = "lblInvestmentsCaption";
			this.lblInvestmentsCaption.Size = new System.Drawing.Size(107, 15);
			this.lblInvestmentsCaption.TabIndex = 17;
			this.lblInvestmentsCaption.Text = "Deposits";
			this.lblInvestmentsCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblEndingMarketValueCaption
			// 
			this.lblEndingMarketValueCaption.ForeColor = System.Drawing.Color.Black;
			this.lblEndingMarketValueCaption.Location = new System.Drawing.Point(-3, 173);
			this.lblEndingMarketValueCaption.Name = "lblEndingMarketValueCaption";
			this.lblEndingMarketValueCaption.Size = new System.Drawing.Size(107, 15);
			this.lblEndingMarketValueCaption.TabIndex = 15;
			this.lblEndingMarketValueCaption.Text = "Ending Mkt Value";
			this.lblEndingMarketValueCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblTotalReturnCaption
			// 
			this.lblTotalReturnCaption.ForeColor = System.Drawing.Color.Navy;
			this.lblTotalReturnCaption.Location = new System.Drawing.Point(1, 64);
			this.lblTotalReturnCaption.Name = "lblTotalReturnCaption";
			this.lblTotalReturnCaption.Size = new System.Drawing.Size(103, 15);
			this.lblTotalReturnCaption.TabIndex = 10;
			this.lblTotalReturnCaption.Text = "Term Total Return";
			this.lblTotalReturnCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblAnnualReturnCaption
			// 
			this.lblAnnualReturnCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAnnualReturnCaption.ForeColor = System.Drawing.Color.Black;
			this.lblAnnualReturnCaption.Location = new System.Drawing.Point(1, 94);
			this.lblAnnualReturnCaption.Name = "lblAnnualReturnCaption";
			this.lblAnnualReturnCaption.Size = new System.Drawing.Size(103, 15);
			this.lblAnnualReturnCaption.TabIndex = 9;
			this.lblAnnualReturnCaption.Text = "Annual Return";
			this.lblAnnualReturnCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblBeginningMarketValueCaption
			// 
			this.lblBeginningMarketValueCaption.ForeColor = System.Drawing.Color.Black;
			this.lblBeginningMarketValueCaption.Location = new System.Drawing.Point(-3, 113);
			this.lblBeginningMarketValueCaption.Name = "lblBeginningMarketValueCaption";
			this.lblBeginningMarketValueCaption.Size = new System.Drawing.Size(107, 15);
			this.lblBeginningMarketValueCaption.TabIndex = 5;
			this.lblBeginningMarketValueCaption.Text = "Beginning Mkt Value";
			this.lblBeginningMarketValueCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblMonthlylReturnCaption
			// 
			this.lblMonthlylReturnCaption.ForeColor = System.Drawing.Color.Black;
			this.lblMonthlylReturnCaption.Location = new System.Drawing.Point(1, 79);
			this.lblMonthlylReturnCaption.Name = "lblMonthlylReturnCaption";
			this.lblMonthlylReturnCaption.Size = new System.Drawing.Size(103, 15);
			this.lblMonthlylReturnCaption.TabIndex = 2;
			this.lblMonthlylReturnCaption.Text = "Monthly Return";
			this.lblMonthlylReturnCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gridRepository
			// 
			this.gridRepository.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.lkpTransactionType,
            this.repositoryItemEnfOfMonthEdit});
			// 
			// lkpTransactionType
			// 
			this.lkpTransactionType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lkpTransactionType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.lkpTransactionType.DisplayMember = "Name";
			this.lkpTransactionType.Name = "lkpTransactionType";
			this.lkpTransactionType.PopupWidth = 100;
			this.lkpTransactionType.ValueMember = "Id";
			// 
			// repositoryItemEnfOfMonthEdit
			// 
			this.repositoryItemEnfOfMonthEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemEnfOfMonthEdit.Mask.EditMask = "y";
			this.repositoryItemEnfOfMonthEdit.Mask.UseMaskAsDisplayFormat = true;
			this.repositoryItemEnfOfMonthEdit.Name = "repositoryItemEnfOfMonthEdit";
			// 
			// qualaLinGroupControl1
			// 
			this.qualaLinGroupControl1.Caption = "Performance Metrics";
			this.qualaLinGroupControl1.Controls.Add(this.lblMonthlylReturnCaption);
			this.qualaLinGroupControl1.Controls.Add(this.lblBeginningMarketValueCaption);
			this.qualaLinGroupControl1.Controls.Add(this.lblGainOrLossCaption);
			this.qualaLinGroupControl1.Controls.Add(this.lblAnnualReturnCaption);
			this.qualaLinGroupControl1.Controls.Add(this.lblProceedsCaption);
			this.qualaLinGroupControl1.Controls.Add(this.lblTotalReturnCaption);
			this.qualaLinGroupControl1.Controls.Add(this.lblInvestmentsCaption);
			this.qualaLinGroupControl1.Controls.Add(this.lblEndingMarketValueCaption);
			this.qualaLinGroupControl1.Controls.Add(this.lblDataRangeDescription2);
			this.qualaLinGroupControl1.Controls.Add(this.lblDataRangeDescription);
			this.qualaLinGroupControl1.Controls.Add(this.lblProceeds);
			this.qualaLinGroupControl1.Controls.Add(this.label4);
			this.qualaLinGroupControl1.Controls.Add(this.lblInvestments);
			this.qualaLinGroupControl1.Controls.Add(this.lblGainOrLoss);
			this.qualaLinGroupControl1.Controls.Add(this.label2);
			this.qualaLinGroupControl1.Controls.Add(this.lblEndingMarketValue);
			this.qualaLinGroupControl1.Controls.Add(this.lblTotalReturn);
			this.qualaLinGroupControl1.Controls.Add(this.lblMonthlylReturn);
			this.qualaLinGroupControl1.Controls.Add(this.lblAnnualReturn);
			this.qualaLinGroupControl1.Controls.Add(this.lblBeginningMarketValue);
			this.qualaLinGroupControl1.DockAndCaptionPadding.Bottom = 0;
			this.qualaLinGroupControl1.DockAndCaptionPadding.CaptionSpacing = 6;
			this.qualaLinGroupControl1.DockAndCaptionPadding.Left = 4;
			this.qualaLinGroupControl1.DockAndCaptionPadding.Right = 4;
			this.qualaLinGroupControl1.DockAndCaptionPadding.Top = 6;
			this.qualaLinGroupControl1.Location = new System.Drawing.Point(0, 0);
			this.qualaLinGroupControl1.Name = "qualaLinGroupControl1";
			this.qualaLinGroupControl1.Size = new System.Drawing.Size(189, 191);
			this.qualaLinGroupControl1.TabIndex = 51;
			// 
			// qualaLinGroupControl2
			// 
			this.qualaLinGroupControl2.Caption = "Cash Flows";
			this.qualaLinGroupControl2.Controls.Add(this.qualaLinGridCashFlows);
			this.qualaLinGroupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinGroupControl2.DockAndCaptionPadding.Bottom = 0;
			this.qualaLinGroupControl2.DockAndCaptionPadding.CaptionSpacing = 0;
			this.qualaLinGroupControl2.DockAndCaptionPadding.Left = 0;
			this.qualaLinGroupControl2.DockAndCaptionPadding.Right = 0;
			this.qualaLinGroupControl2.DockAndCaptionPadding.Top = 6;
			this.qualaLinGroupControl2.Location = new System.Drawing.Point(0, 191);
			this.qualaLinGroupControl2.Name = "qualaLinGroupControl2";
			this.qualaLinGroupControl2.Size = new System.Drawing.Size(189, 302);
			this.qualaLinGroupControl2.TabIndex = 52;
			// 
			// qualaLinSplitContainer1
			// 
			this.qualaLinSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.qualaLinSplitContainer1.IsSplitterFixed = true;
			this.qualaLinSplitContainer1.Location = new System.Drawing.Point(0, 42);
			this.qualaLinSplitContainer1.Name = "qualaLinSplitContainer1";
			// 
			// qualaLinSplitContainer1.Panel1
			// 
			this.qualaLinSplitContainer1.Panel1.Controls.Add(this.qualaLinSplitContainer2);
			// 
			// qualaLinSplitContainer1.Panel2
			// 
			this.qualaLinSplitContainer1.Panel2.Controls.Add(this.qualaLinGroupControl2);
			this.qualaLinSplitContainer1.Panel2.Controls.Add(this.qualaLinGroupControl1);
			this.qualaLinSplitContainer1.Size = new System.Drawing.Size(792, 493);
			this.qualaLinSplitContainer1.SplitterDistance = 600;
			this.qualaLinSplitContainer1.SplitterStyle = QualaLin.Visual.Controls.QualaLinSplitterStyle.Solid;
			this.qualaLinSplitContainer1.SplitterWidth = 3;
			this.qualaLinSplitContainer1.TabIndex = 11;
			// 
			// qualaLinSplitContainer2
			// 
			this.qualaLinSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.qualaLinSplitContainer2.Location = new System.Drawing.Point(0, 0);
			this.qualaLinSplitContainer2.Name = "qualaLinSplitContainer2";
			this.qualaLinSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// qualaLinSplitContainer2.Panel1
			// 
			this.qualaLinSplitContainer2.Panel1.Controls.Add(this.chartTop);
			this.qualaLinSplitContainer2.Panel1MinSize = 100;
			// 
			// qualaLinSplitContainer2.Panel2
			// 
			this.qualaLinSplitContainer2.Panel2.Controls.Add(this.chartBottom);
			this.qualaLinSplitContainer2.Panel2MinSize = 100;
			this.qualaLinSplitContainer2.Size = new System.Drawing.Size(600, 493);
			this.qualaLinSplitContainer2.SplitterDistance = 243;
			this.qualaLinSplitContainer2.SplitterStyle = QualaLin.Visual.Controls.QualaLinSplitterStyle.Solid;
			this.qualaLinSplitContainer2.SplitterWidth = 3;
			this.qualaLinSplitContainer2.TabIndex = 6;
			// 
			// chartBottom
			// 
			this.chartBottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
			this.chartBottom.Border.Visible = false;
			xyDiagram2.AxisY.Color = System.Drawing.Color.Sienna;
			xyDiagram2.AxisY.Interlaced = true;
			xyDiagram2.AxisY.Tickmarks.Length = 4;
			xyDiagram2.AxisY.Tickmarks.MinorVisible = false;
			xyDiagram2.AxisY.NumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Currency;
			xyDiagram2.AxisY.NumericOptions.Precision = 0;
			xyDiagram2.AxisY.MinorCount = 1;
			xyDiagram2.AxisX.Color = System.Drawing.Color.Sienna;
			xyDiagram2.AxisX.Label.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			xyDiagram2.AxisX.DateTimeOptions.FormatString = "MMM yy";
			xyDiagram2.AxisX.DateTimeOptions.Format = DevExpress.XtraCharts.DateTimeFormat.Custom;
			xyDiagram2.AxisX.Tickmarks.MinorVisible = false;
			xyDiagram2.AxisX.Title.TextColor = System.Drawing.Color.Black;
			xyDiagram2.AxisX.Title.Antialiasing = false;
			xyDiagram2.AxisX.Title.Text = "";
			xyDiagram2.AxisX.Title.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			xyDiagram2.Shadow.Visible = true;
			this.chartBottom.Diagram = xyDiagram2;
			this.chartBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartBottom.Legend.AlignmentVertical = DevExpress.XtraCharts.LegendAlignmentVertical.BottomOutside;
			this.chartBottom.Legend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(245)))), ((int)(((byte)(241)))));
			this.chartBottom.Legend.AlignmentHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.Right;
			this.chartBottom.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
			this.chartBottom.Location = new System.Drawing.Point(0, 0);
			this.chartBottom.Name = "chartBottom";
			this.chartBottom.PaletteName = "Palette 1";
			this.chartBottom.PaletteRepository.Add("Palette 1", palette2);
			this.chartBottom.PaletteRepository.Add("Galmeno", palette3);
			series5.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
			series5.PointOptionsTypeName = "PointOptions";
			pointSeriesLabel3.HiddenSerializableString = "to be serialized";
			pointSeriesLabel3.Visible = false;
			series5.Label = pointSeriesLabel3;
			areaSeriesView2.MarkerOptions.Visible = false;
			areaSeriesView2.Transparency = ((byte)(220));
			series5.View = areaSeriesView2;
			series5.Name = "Market Value";
			series5.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint39,
            seriesPoint40,
            seriesPoint41,
            seriesPoint42,
            seriesPoint43,
            seriesPoint44});
			series6.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
			series6.PointOptionsTypeName = "PointOptions";
			pointSeriesLabel4.HiddenSerializableString = "to be serialized";
			pointSeriesLabel4.Visible = false;
			series6.Label = pointSeriesLabel4;
			areaSeriesView3.MarkerOptions.Size = 8;
			areaSeriesView3.MarkerOptions.Visible = false;
			areaSeriesView3.Transparency = ((byte)(180));
			series6.View = areaSeriesView3;
			series6.Name = "Gain/Loss";
			series6.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint45,
            seriesPoint46,
            seriesPoint47,
            seriesPoint48,
            seriesPoint49,
            seriesPoint50});
			this.chartBottom.Series.AddRange(new DevExpress.XtraCharts.Series[] {
            series5,
            series6});
			this.chartBottom.SeriesTemplate.PointOptionsTypeName = "PointOptions";
			this.chartBottom.SeriesTemplate.View = areaSeriesView4;
			this.chartBottom.SideBySideBarDistanceFixed = 0;
			this.chartBottom.Size = new System.Drawing.Size(600, 247);
			this.chartBottom.TabIndex = 5;
			chartTitle2.Antialiasing = false;
			chartTitle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			chartTitle2.Text = " ";
			this.chartBottom.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle2});
			// 
			// PucAccountPerformance
			// 
			this.CancelButton = btnClose;
			this.Controls.Add(this.qualaLinSplitContainer1);
			this.Controls.Add(this.qualaLinFooter);
			this.Controls.Add(this.qualaLinHeader);
			this.Name = "PucAccountPerformance";
			this.Size = new System.Drawing.Size(792, 572);
			this.StartFocusControl = this.qualaLinGridCashFlows;
			this.Shown += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucAccountPerformance_Shown);
			this.Showing += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(this.PucAccountPerformance_Showing);
			((System.ComponentModel.ISupportInitialize)(this.barManagerCashFlows)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.qualaLinFooter)).EndInit();
			this.qualaLinFooter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.qualaLinGridCashFlows)).EndInit();
			((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(stackedBarSeriesLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(areaSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lkpTransactionType)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemEnfOfMonthEdit)).EndInit();
			this.qualaLinGroupControl1.ResumeLayout(false);
			this.qualaLinGroupControl2.ResumeLayout(false);
			this.qualaLinGroupControl2.PerformLayout();
			this.qualaLinSplitContainer1.Panel1.ResumeLayout(false);
			this.qualaLinSplitContainer1.Panel2.ResumeLayout(false);
			this.qualaLinSplitContainer1.ResumeLayout(false);
			this.qualaLinSplitContainer2.Panel1.ResumeLayout(false);
			this.qualaLinSplitContainer2.Panel2.ResumeLayout(false);
			this.qualaLinSplitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(xyDiagram2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(areaSeriesView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(pointSeriesLabel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(areaSeriesView3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(series6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(areaSeriesView4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chartBottom)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

		private QualaLin.Visual.Controls.QualaLinFooter qualaLinFooter;
		private QualaLin.Visual.Controls.QualaLinHeader qualaLinHeader;
		private QualaLin.Visual.Controls.QualaLinGrid qualaLinGridCashFlows;
		private DevExpress.XtraCharts.ChartControl chartTop;
		private System.Windows.Forms.Label lblMonthlylReturnCaption;
		private System.Windows.Forms.Label lblAnnualReturnCaption;
		private System.Windows.Forms.Label lblBeginningMarketValueCaption;
		private System.Windows.Forms.Label lblTotalReturnCaption;
		private System.Windows.Forms.Label lblEndingMarketValueCaption;
		private System.Windows.Forms.Label lblGainOrLossCaption;
		private System.Windows.Forms.Label lblProceedsCaption;
		private System.Windows.Forms.Label lblInvestmentsCaption;
		private DevExpress.XtraEditors.Repository.PersistentRepository gridRepository;
		private QualaLin.Visual.Controls.RepositoryItemQualaLinLookUpEdit lkpTransactionType;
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
		private System.Windows.Forms.Label lblDataRangeDescription;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblDataRangeDescription2;
		private DevExpress.XtraBars.BarManager barManagerCashFlows;
		private DevExpress.XtraBars.BarButtonItem barItemCopyCashFlowsToExcel;
		private QualaLin.Visual.Controls.QualaLinGroupControl qualaLinGroupControl1;
		private QualaLin.Visual.Controls.QualaLinSplitContainer qualaLinSplitContainer1;
		private QualaLin.Visual.Controls.QualaLinGroupControl qualaLinGroupControl2;
		private DevExpress.XtraCharts.ChartControl chartBottom;
		private QualaLin.Visual.Controls.QualaLinSplitContainer qualaLinSplitContainer2;
		private global::A.Components.PortfolioPerformanceCalculator.PerformanceMetricsBase _metrics;

		private List<DateNumber> _cashFlow = new List<DateNumber>();
	}
}
