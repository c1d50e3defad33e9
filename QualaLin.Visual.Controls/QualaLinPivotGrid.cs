/*
 * A user control that wraps a DevExpress PivotGridControl under a single "Pivot" menu bar with
 * commands for field choosing, layout editing, copying cells, exporting and printing. The
 * constructor builds the controls and then applies the application's colours and bar appearance.
 * Callers supply data through DataSource, and the public methods and the bar-item handlers pass
 * requests straight to the inner grid. All exports go through ExportReport, which asks for a file
 * name, picks the exporter from the requested extension, and reports either success or the
 * exception through AppController.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.PivotGrid;
using DevExpress.XtraBars;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Data;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
  [ToolboxBitmap(typeof(QualaLinPivotGrid),"QualaLinPivotGrid.QualaLinPivotGrid.bmp"),ToolboxItem(true)]
  public class QualaLinPivotGrid : QualaLinUserControl
  {
    private DevExpress.XtraPivotGrid.PivotGridControl pivotGridControl;
    private DevExpress.XtraBars.BarManager barManager;
    private DevExpress.XtraBars.Bar barMain;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private System.Windows.Forms.ImageList imageList;
    private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
    private DevExpress.XtraBars.BarButtonItem barItemFieldChooser;
    private DevExpress.XtraBars.BarSubItem barSubItem1;
    private DevExpress.XtraBars.BarButtonItem barItemEditLayout;
    private DevExpress.XtraBars.BarButtonItem barItemPrintPreview;
    private DevExpress.XtraBars.BarButtonItem barItemPrint;
    private DevExpress.XtraBars.BarSubItem barItemExportMenu;
    private DevExpress.XtraBars.BarButtonItem barItemExportToExcel;
    private DevExpress.XtraBars.BarButtonItem barItemExportToPdf;
    private DevExpress.XtraBars.BarButtonItem barItemExportToText;
    private DevExpress.XtraBars.BarButtonItem barItemExportToHtml;
    private DevExpress.XtraBars.BarButtonItem barItemCopySelectedCellsToClipboard;
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// InitializeComponent must run first, because barAndDockingController is created there and
    /// would still be null when passed to ApplyAppearanceSettings.
    /// </summary>
    public QualaLinPivotGrid()
    {
      InitializeComponent();
      BackColor = AppController.Appearance.Colors.ApplicationBackGround;
      ForeColor = AppController.Appearance.Colors.ControlText;
      QualaLinSupport.ApplyAppearanceSettings(barAndDockingController);
    }

    /// <summary>
    /// Disposing components releases the bar manager, the bar controller and the image list, which
    /// were created with that container. The pivot grid and the dock controls are child controls
    /// and are released by the base Control disposal.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QualaLinPivotGrid));
      this.pivotGridControl = new DevExpress.XtraPivotGrid.PivotGridControl();
      this.barManager = new DevExpress.XtraBars.BarManager(this.components);
      this.barMain = new DevExpress.XtraBars.Bar();
      this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
      this.barItemFieldChooser = new DevExpress.XtraBars.BarButtonItem();
      this.barItemEditLayout = new DevExpress.XtraBars.BarButtonItem();
      this.barItemCopySelectedCellsToClipboard = new DevExpress.XtraBars.BarButtonItem();
      this.barItemExportMenu = new DevExpress.XtraBars.BarSubItem();
      this.barItemExportToExcel = new DevExpress.XtraBars.BarButtonItem();
      this.barItemExportToPdf = new DevExpress.XtraBars.BarButtonItem();
      this.barItemExportToText = new DevExpress.XtraBars.BarButtonItem();
      this.barItemExportToHtml = new DevExpress.XtraBars.BarButtonItem();
      this.barItemPrintPreview = new DevExpress.XtraBars.BarButtonItem();
      this.barItemPrint = new DevExpress.XtraBars.BarButtonItem();
      this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
      this.SuspendLayout();
      // 
      // pivotGridControl
      // 
      this.pivotGridControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pivotGridControl.Cursor = System.Windows.Forms.Cursors.Default;
      this.pivotGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pivotGridControl.Location = new System.Drawing.Point(0, 26);
      this.pivotGridControl.LookAndFeel.UseDefaultLookAndFeel = false;
      this.pivotGridControl.Name = "pivotGridControl";
      this.pivotGridControl.Size = new System.Drawing.Size(522, 243);
      this.pivotGridControl.TabIndex = 0;
      // 
      // barManager
      // 
      this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
                                                                    this.barMain});
      this.barManager.Controller = this.barAndDockingController;
      this.barManager.DockControls.Add(this.barDockControlTop);
      this.barManager.DockControls.Add(this.barDockControlBottom);
      this.barManager.DockControls.Add(this.barDockControlLeft);
      this.barManager.DockControls.Add(this.barDockControlRight);
      this.barManager.Form = this;
      this.barManager.Images = this.imageList;
      this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                                                                         this.barSubItem1,
                                                                         this.barItemFieldChooser,
                                                                         this.barItemEditLayout,
                                                                         this.barItemPrintPreview,
                                                                         this.barItemPrint,
                                                                         this.barItemExportMenu,
                                                                         this.barItemExportToExcel,
                                                                         this.barItemExportToPdf,
                                                                         this.barItemExportToText,
                                                                         this.barItemExportToHtml,
                                                                         this.barItemCopySelectedCellsToClipboard});
      this.barManager.MainMenu = this.barMain;
      this.barManager.MaxItemId = 12;
      // 
      // barMain
      // 
      this.barMain.BarName = "BarMain";
      this.barMain.DockCol = 0;
      this.barMain.DockRow = 0;
      this.barMain.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
      this.barMain.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                                                                                         new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
      this.barMain.OptionsBar.AllowQuickCustomization = false;
      this.barMain.OptionsBar.DrawDragBorder = false;
      this.barMain.OptionsBar.MultiLine = true;
      this.barMain.OptionsBar.UseWholeRow = true;
      this.barMain.Text = "BarMain";
      // 
      // barSubItem1
      // 
      this.barSubItem1.Caption = "Pivot";
      this.barSubItem1.Id = 2;
      this.barSubItem1.ImageIndex = 0;
      this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                                                                                             new DevExpress.XtraBars.LinkPersistInfo(this.barItemFieldChooser),
                                                                                             new DevExpress.XtraBars.LinkPersistInfo(this.barItemEditLayout),
                                                                                             new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopySelectedCellsToClipboard, true),
                                                                                             new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportMenu, true),
                                                                                             new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrintPreview, true),
                                                                                             new DevExpress.XtraBars.LinkPersistInfo(this.barItemPrint)});
      this.barSubItem1.Name = "barSubItem1";
      this.barSubItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      // 
      // barItemFieldChooser
      // 
      this.barItemFieldChooser.Caption = "Field Chooser...";
      this.barItemFieldChooser.Id = 1;
      this.barItemFieldChooser.ImageIndex = 6;
      this.barItemFieldChooser.Name = "barItemFieldChooser";
      this.barItemFieldChooser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFieldChooser_ItemClick);
      // 
      // barItemEditLayout
      // 
      this.barItemEditLayout.Caption = "Layout Editor...";
      this.barItemEditLayout.Id = 3;
      this.barItemEditLayout.ImageIndex = 13;
      this.barItemEditLayout.Name = "barItemEditLayout";
      this.barItemEditLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemEditLayout_ItemClick);
      // 
      // barItemCopySelectedCellsToClipboard
      // 
      this.barItemCopySelectedCellsToClipboard.Caption = "Copy to Clipboard";
      this.barItemCopySelectedCellsToClipboard.Id = 11;
      this.barItemCopySelectedCellsToClipboard.ImageIndex = 15;
      this.barItemCopySelectedCellsToClipboard.Name = "barItemCopySelectedCellsToClipboard";
      this.barItemCopySelectedCellsToClipboard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedCellsToClipboard_ItemClick);
      // 
      // barItemExportMenu
      // 
      this.barItemExportMenu.Caption = "Export";
      this.barItemExportMenu.Id = 6;
      this.barItemExportMenu.ImageIndex = 3;
      this.barItemExportMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                                                                                                   new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToExcel),
                                                                                                   new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToPdf),
                                                                                                   new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToText),
                                                                                                   new DevExpress.XtraBars.LinkPersistInfo(this.barItemExportToHtml)});
      this.barItemExportMenu.Name = "barItemExportMenu";
      // 
      // barItemExportToExcel
      // 
      this.barItemExportToExcel.Caption = "Export to Excel";
      this.barItemExportToExcel.Id = 7;
      this.barItemExportToExcel.ImageIndex = 2;
      this.barItemExportToExcel.Name = "barItemExportToExcel";
      this.barItemExportToExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToExcel_ItemClick);
      // 
      // barItemExportToPdf
      // 
      this.barItemExportToPdf.Caption = "Export to Pdf";
      this.barItemExportToPdf.Id = 8;
      this.barItemExportToPdf.ImageIndex = 14;
      this.barItemExportToPdf.Name = "barItemExportToPdf";
      this.barItemExportToPdf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToPdf_ItemClick);
      // 
      // barItemExportToText
      // 
      this.barItemExportToText.Caption = "Export to Text";
      this.barItemExportToText.Id = 9;
      this.barItemExportToText.ImageIndex = 4;
      this.barItemExportToText.Name = "barItemExportToText";
      this.barItemExportToText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToText_ItemClick);
      // 
      // barItemExportToHtml
      // 
      this.barItemExportToHtml.Caption = "Export to Html";
      this.barItemExportToHtml.Id = 10;
      this.barItemExportToHtml.ImageIndex = 11;
      this.barItemExportToHtml.Name = "barItemExportToHtml";
      this.barItemExportToHtml.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemExportToHtml_ItemClick);
      // 
      // barItemPrintPreview
      // 
      this.barItemPrintPreview.Caption = "Print Preview";
      this.barItemPrintPreview.Id = 4;
      this.barItemPrintPreview.ImageIndex = 1;
      this.barItemPrintPreview.Name = "barItemPrintPreview";
      this.barItemPrintPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrintPreview_ItemClick);
      // 
      // barItemPrint
      // 
      this.barItemPrint.Caption = "Print";
      this.barItemPrint.Id = 5;
      this.barItemPrint.ImageIndex = 8;
      this.barItemPrint.Name = "barItemPrint";
      this.barItemPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPrint_ItemClick);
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
      this.imageList.Images.SetKeyName(10, "Save_03.ico");
      this.imageList.Images.SetKeyName(11, "");
      this.imageList.Images.SetKeyName(12, "Refresh_05.ico");
      this.imageList.Images.SetKeyName(13, "Export_To_01.ico");
      this.imageList.Images.SetKeyName(14, "Explorer.Normal.Pdf.ico");
      this.imageList.Images.SetKeyName(15, "Copy.ico");
      // 
      // QualaLinPivotGrid
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.pivotGridControl);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "QualaLinPivotGrid";
      this.Size = new System.Drawing.Size(522, 269);
      ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Passes straight through to the inner grid with no caching, so reading it returns whatever
    /// the grid currently holds.
    /// </summary>
    public object DataSource
    {
      get { return pivotGridControl.DataSource; }
      set { pivotGridControl.DataSource = value; }
    }
    
    public void ShowCustomizationForm()
    {
      pivotGridControl.FieldsCustomization();
    }
    
    /// <summary>
    /// Delegates to the grid. Call it after DataSource is set, so the grid has a source to read
    /// fields from.
    /// </summary>
    public void RetrieveFields()
    {
      pivotGridControl.RetrieveFields();
    }

    /// <summary>
    /// The DevExpress editor form expects its target to have a designer site. A control at run time
    /// has none, so a run-time site is attached before the form is bound to the grid. The dialog is
    /// modal, with this control as its owner.
    /// </summary>
    public void ShowDesginer()
    {
      DevExpress.XtraPivotGrid.Design.PivotGridEditorForm editorForm = new DevExpress.XtraPivotGrid.Design.PivotGridEditorForm();
      // The site stays assigned after the dialog closes.
      pivotGridControl.Site = new DevExpressComponentSiteForRunTime(pivotGridControl);
      editorForm.ShowInTaskbar = false;
      editorForm.InitEditingObject(pivotGridControl);
      editorForm.ShowDialog(this);
      editorForm = null;
    }

    #region BarItemClick Handlers

    private void barItemFieldChooser_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      ShowCustomizationForm();
    }

    private void barItemEditLayout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      ShowDesginer();
    }

    private void barItemPrintPreview_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      pivotGridControl.ShowPrintPreview();
    }

    private void barItemPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      pivotGridControl.Print();
    }

    /// <summary>
    /// The export format is chosen by the extension the caller passes, not by the name the user
    /// types. For example, "xls" proposes "Report.xls" and calls ExportToXls even if the user
    /// renames the file to data.csv. If the dialog is cancelled, nothing is written and no message
    /// is shown.
    /// </summary>
    private void ExportReport(string aDefaultExtension, string aFilter)
    {
      SaveFileDialog SFD = new SaveFileDialog();
      SFD.DefaultExt = aDefaultExtension;
      SFD.Filter = aFilter;
      SFD.FileName = "Report." + aDefaultExtension;
      if (SFD.ShowDialog() == DialogResult.OK)
      {
        // A wait cursor is set only after the dialog closes. The finally block restores it whether
        // the export succeeds or throws.
        Cursor = Cursors.WaitCursor; 
        try 
        {
          if (SFD.DefaultExt == "html")
            pivotGridControl.ExportToHtml(SFD.FileName);
          else if (SFD.DefaultExt == "mht")
            pivotGridControl.ExportToMht(SFD.FileName);
          else if (SFD.DefaultExt == "pdf")
            pivotGridControl.ExportToPdf(SFD.FileName);
          else if (SFD.DefaultExt == "rtf")
            pivotGridControl.ExportToRtf(SFD.FileName);
          else if (SFD.DefaultExt == "txt")
            pivotGridControl.ExportToText(SFD.FileName);
          else if (SFD.DefaultExt == "xls")
            pivotGridControl.ExportToXls(SFD.FileName, true);
          // This line is reached only if the export call did not throw. A failure goes to
          // ShowAndLogException, and no success message is shown.
          AppController.MessageBox.ShowInformation(String.Format("Report {0} exported.", SFD.FileName));
        }
        catch (Exception E)
        {
          AppController.MessageBox.ShowAndLogException(E);
        }
        finally
        {
          Cursor = Cursors.Default;
        }
      }    
    }
    
    private void barItemExportToPdf_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // Each filter string pairs a description with a wildcard pattern, offering the target type
      // first and then all files.
      ExportReport("pdf", "Adobe PDF File (*.pdf)|*.pdf|All Files (*.*)|*.*");
    }

    private void barItemExportToExcel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      ExportReport("xls", "Microsoft Excel File (*.xls)|*.xls|All Files (*.*)|*.*");
    }

    private void barItemExportToHtml_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      ExportReport("html", "Web Page File (*.html)|*.html|All Files (*.*)|*.*");
    }
    
    private void barItemExportToText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      ExportReport("txt", "Text File (*.txt)|*.txt|All Files (*.*)|*.*");
    }

    private void barItemCopySelectedCellsToClipboard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // Copies only the currently selected cells from the grid's cells, not the whole pivot.
      pivotGridControl.Cells.CopySelectionToClipboard();
    }
    #endregion
  }
}
