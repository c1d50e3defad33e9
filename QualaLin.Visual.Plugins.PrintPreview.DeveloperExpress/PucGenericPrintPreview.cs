/*
 * Hosts a DevExpress print preview for a printable component that arrives as a PrintInfo
 * parameter, translating the generic preview control's query and perform events into calls on a
 * PrintControl viewer. On Loading it reads the parameters, builds a PrintingSystem and a
 * PrintableComponentLink around the component and binds them to the viewer. On Shown it hooks the
 * viewer events, initializes the preview control and builds the first report. Every rebuild goes
 * through CreateReport, which clears the printing system and has PrintInfo regenerate the document
 * in the requested orientation. _isReportCompleted is cleared at the start of each build and set
 * again when it ends, and the preview control reads it back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraGrid;

using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;
using QualaLin.Visual.Controls;

namespace QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress
{
    /// <summary>
    /// Generic printing/print preview for objects that support printing such as DevExpress GridControl.
    /// </summary>
    public partial class PucGenericPrintPreview : PluggableUserControlBase
    {
        #region Private Class Members

        /// <summary>
        /// These fields are assigned in PucPrintPreview_Loading, and the handlers below dereference
        /// them without null checks, so they depend on Loading having run first.
        /// </summary>
        IPrintable _printableControl;
        PrintInfo _printInfo;
        PrintingSystem _printingSystem;
        PrintableComponentLink _printableComponentLink;
        Visual.Controls.IPrintPreview _printPreviewInterface;
        bool _isReportCompleted;

        #endregion

        public PucGenericPrintPreview()
        {
            InitializeComponent();
        }

        private void PucPrintPreview_Loading(object sender, CancelEventArgs e)
        {
            // A missing or wrongly typed parameter aborts loading with an exception rather than
            // cancelling through e.Cancel.
            _printInfo = this.Parameters as PrintInfo;
            if (_printInfo == null)
                throw new ApplicationException("A parameter of PrintInfo type was expected.");

            _printableControl = _printInfo.PrintableComponent;

            // The printing system holds the generated pages, the link feeds the component into it,
            // and the viewer displays whatever the printing system contains.
            _printingSystem = new PrintingSystem();
            _printableComponentLink = new PrintableComponentLink(_printingSystem);
            _printableComponentLink.Component = _printableControl;
            this.viewer.PrintingSystem = _printingSystem;

            _printPreviewInterface = this.qualaLinPrintPreview;

            this._printingSystem.Links.Add(_printableComponentLink);
            // Customization is offered only when the printable component is a GridControl,
            // overriding the designer default of true.
            qualaLinPrintPreview.OptionsSupported.Customization = (_printableControl is GridControl);
        }

        private void PucPrintPreview_Shown(object aSender)
        {
            // The viewer handlers are hooked before the first build, so page and zoom changes made
            // while building are passed on to the preview control.
            SetupReportEventHandlers();
            qualaLinPrintPreview.Initialize();
            CreateReport();
        }

        private void SetupReportEventHandlers()
        {
            this.viewer.SelectedPageChanged += new PageEventHandler(viewer_SelectedPageChanged);
            this.viewer.ZoomChanged += new EventHandler(viewer_ZoomChanged);
            this.viewer.Disposed += new EventHandler(viewer_Disposed);
        }

        private void CreateReport(PageOrientation aPageOrientation)
        {
            _printPreviewInterface.UpdateStatusBar(PrintPreviewStatusBar.Left, "Preparing grid data report. Please wait...");

            // The preview control stays disabled and reports the build as incomplete until the
            // finally block runs.
            _printPreviewInterface.Enabled = false;
            _isReportCompleted = false;

            Cursor = Cursors.WaitCursor;
            try
            {
                // Previous pages are cleared before regenerating. The orientation is stored in
                // PrintInfo before the document is created, so the parameterless overload later
                // reuses the same orientation.
                _printableComponentLink.PrintingSystem.ClearContent();
                _printInfo.IsLandscape = (aPageOrientation == PageOrientation.Landscape);
                _printInfo.CreatePrintableDocumenet(_printableComponentLink);

                // The designer creates the viewer hidden, so the first successful build is what
                // makes it visible. SetPageView(1, 1) shows one whole page.
                viewer.Visible = true;
                viewer.SetFocus();
                viewer.SetPageView(1, 1);
                viewer.SelectFirstPage();

                _printPreviewInterface.UpdatePageOrientation();
            }
            finally
            {
                // This runs even if document creation throws, so the control is re-enabled, the
                // cursor restored and the build flagged complete on failure too.
                _printPreviewInterface.UpdateStatusBar(PrintPreviewStatusBar.Left, string.Empty);

                _isReportCompleted = true;
                _printPreviewInterface.Enabled = true;

                Cursor = Cursors.Default;
            }
        }

        private void CreateReport()
        {
            // Rebuilds in the orientation last stored in PrintInfo.
            CreateReport(_printInfo.IsLandscape ? PageOrientation.Landscape : PageOrientation.Portrait);
        }

        #region Viewer Events

        private void viewer_ZoomChanged(object sender, EventArgs e)
        {
            _printPreviewInterface.UpdatePageZoom();
        }

        private void viewer_SelectedPageChanged(object sender, PageEventArgs e)
        {
            _printPreviewInterface.UpdatePageNumber();
        }

        private void viewer_Disposed(object sender, EventArgs e)
        {
            // Disposing the viewer also tears down the link and then the printing system that
            // backed it.
            this._printableComponentLink.Dispose();
            this._printingSystem.Dispose();
        }

        #endregion

        #region Handling Print Preview Events

        private bool qualaLinPrintPreview_QueryIsReportCompleted()
        {
            return _isReportCompleted;
        }

        private Control qualaLinPrintPreview_CreateViewer()
        {
            // The viewer is detached from this control so the preview control can place it in its
            // own layout.
            this.Controls.Remove(this.viewer);
            return this.viewer;
        }

        private void qualaLinPrintPreview_CloseQuery()
        {
            base.Close(DialogResult.None);
        }

        private void qualaLinPrintPreview_PerformPageNavigation(RequestPageNavigationEventHandlerArgs aEventArgs)
        {
            switch (aEventArgs.Mode)
            {
                case PageNavigationMode.First:
                    this.viewer.SelectFirstPage();
                    break;
                case PageNavigationMode.Last:
                    this.viewer.SelectLastPage();
                    break;
                case PageNavigationMode.Next:
                    this.viewer.SelectNextPage();
                    break;
                case PageNavigationMode.Prior:
                    this.viewer.SelectPrevPage();
                    break;
                case PageNavigationMode.PageNumber:
                    // Page numbers are one-based. With a 5-page document, 3 selects index 2, while
                    // 0 or 7 leave the page unchanged and UpdatePageNumber is called instead.
                    if ((aEventArgs.PageNumber < 1) || (aEventArgs.PageNumber > _printingSystem.Document.PageCount))
                        _printPreviewInterface.UpdatePageNumber();
                    else
                        this.viewer.SelectedPageIndex = aEventArgs.PageNumber - 1;
                    break;
            }
        }

        private int qualaLinPrintPreview_QueryPageNumber()
        {
            // Converts the viewer's zero-based index to a one-based page number.
            return viewer.SelectedPageIndex + 1;
        }

        private int qualaLinPrintPreview_QueryPageCount()
        {
            return viewer.PrintingSystem.Document.PageCount;
        }

        private PageZoom qualaLinPrintPreview_QueryPageZoom()
        {
            return PageZoom.PageZoomFactor(viewer.Zoom);
        }

        private void qualaLinPrintPreview_PerformPageZoomChange(PageZoom aPageZoom)
        {
            switch (aPageZoom.Mode)
            {
                case ZoomMode.WholePage:
                    viewer.SetPageView(1, 1);
                    break;
                case ZoomMode.PageWidth:
                    // Page width zoom is rejected here, and the designer turns ZoomToPageWidth
                    // off.
                    throw new ApplicationException("Page width zoom is not supported by this print viewer.");
                case ZoomMode.Factor:
                    // Out-of-range factors are clamped to the viewer's limits with a warning. The
                    // {0:0%} format shows a limit of 5 as "500%".
                    if ((float)aPageZoom.Factor > viewer.MaxZoom)
                    {
                        viewer.Zoom = viewer.MaxZoom;
                        AppController.MessageBox.ShowWarning(string.Format("Zoom out of bounds. The maximum zoom allowed is {0:0%}", viewer.MaxZoom));
                    }
                    else if ((float)aPageZoom.Factor < viewer.MinZoom)
                    {
                        viewer.Zoom = viewer.MinZoom;
                        AppController.MessageBox.ShowWarning(string.Format("Zoom out of bounds. The minimum zoom allowed is {0:0%}", viewer.MinZoom));
                    }
                    else
                        viewer.Zoom = (float)aPageZoom.Factor;
                    break;
            }
        }

        private PageOrientation qualaLinPrintPreview_QueryPageOrientation()
        {
            // Orientation is read from the link, not from PrintInfo, so it reflects the last built
            // document.
            return (_printableComponentLink.Landscape) ? PageOrientation.Landscape : PageOrientation.Portrait;
        }

        private void qualaLinPrintPreview_PerformPageOrientationChange(PageOrientation aPageOrientation)
        {
            // A rebuild happens only when the requested orientation differs from the link's
            // current one; otherwise nothing changes.
            if (aPageOrientation == PageOrientation.Landscape)
            {
                if (!_printableComponentLink.Landscape)
                    CreateReport(aPageOrientation);
            }
            else
            {
                if (_printableComponentLink.Landscape)
                    CreateReport(aPageOrientation);
            }
        }

        private void qualaLinPrintPreview_PerformPrint()
        {
            _printingSystem.PrintDlg();
        }

        private void qualaLinPrintPreview_PerformExportToFile(PrintPreviewExportFileFormat aExportFileFormat, string aExportFileName)
        {
            // If an export fails, the status text is cleared and the exception is rethrown to the
            // caller.
            _printPreviewInterface.UpdateStatusBar(PrintPreviewStatusBar.Left, "Exporting report " + aExportFileName);
            
            try
            {
                switch (aExportFileFormat)
                {
                    case PrintPreviewExportFileFormat.Excel:
                        _printingSystem.ExportToXls(aExportFileName, true);
                        break;
                    case PrintPreviewExportFileFormat.Pdf:
                        _printingSystem.ExportToPdf(aExportFileName);
                        break;
                    case PrintPreviewExportFileFormat.Rtf:
                        _printingSystem.ExportToRtf(aExportFileName);
                        break;
                    case PrintPreviewExportFileFormat.Text:
                        _printingSystem.ExportToText(aExportFileName);
                        break;
                    case PrintPreviewExportFileFormat.Html:
                        _printingSystem.ExportToHtml(aExportFileName);
                        break;
                    default:
                        // Any format not listed above is refused before anything is written.
                        throw new ApplicationException("Not supported file format.");
                }

                _printPreviewInterface.UpdateStatusBar(PrintPreviewStatusBar.Left, string.Format("Report {0} has been exported.", aExportFileName));
            }
            catch
            {
                _printPreviewInterface.UpdateStatusBar(PrintPreviewStatusBar.Left, string.Empty);
                throw;
            }
        }

        private void qualaLinPrintPreview_PerformCustomization()
        {
            // Customization does nothing unless the component has a property editor. The settings
            // are applied only when the dialog returns true.
            if (_printableControl.HasPropertyEditor())
            {
                // BeginInvoke defers applying the settings until this handler has returned and the
                // dialog is gone.
                if (FrmCustomizePrintPreview.ShowDialog(this.ParentForm, _printableControl.PropertyEditorControl))
                    this.BeginInvoke(new MethodInvoker(this.OnApplyPrintPreviewSettings));
            }
        }
        
        private void OnApplyPrintPreviewSettings()
        {
            // Accepted changes are committed to the component before the report is rebuilt in its
            // stored orientation.
            _printableControl.AcceptChanges();
            this.CreateReport();
        }

        #endregion
    }
}
