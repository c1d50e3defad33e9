using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraPrinting.Control;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Plugins.PrintPreview.DeveloperExpress
{
    partial class PucGenericPrintPreview
    {
        private QualaLinPrintPreview qualaLinPrintPreview;
        private PrintControl viewer;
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

        private void InitializeComponent()
        {
            this.qualaLinPrintPreview = new QualaLinPrintPreview();
            this.viewer = new DevExpress.XtraPrinting.Control.PrintControl();
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinPrintPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // qualaLinPrintPreview
            // 
            this.qualaLinPrintPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.qualaLinPrintPreview.Location = new System.Drawing.Point(0, 0);
            this.qualaLinPrintPreview.Name = "qualaLinPrintPreview";
            this.qualaLinPrintPreview.OptionsSupported.Customization = true;
            this.qualaLinPrintPreview.OptionsSupported.ExportToPdf = true;
            this.qualaLinPrintPreview.OptionsSupported.PageOrientationChange = true;
            this.qualaLinPrintPreview.OptionsSupported.ZoomToPageWidth = false;
            this.qualaLinPrintPreview.Size = new System.Drawing.Size(687, 462);
            this.qualaLinPrintPreview.TabIndex = 0;
            this.qualaLinPrintPreview.PerformPageZoomChange += new PerformPageZoomChangeEventHandler(qualaLinPrintPreview_PerformPageZoomChange);
            this.qualaLinPrintPreview.CreateViewer += new CreateViewerEventHandler(qualaLinPrintPreview_CreateViewer);
            this.qualaLinPrintPreview.QueryPageOrientation += new QueryPageOrientationEventHandler(qualaLinPrintPreview_QueryPageOrientation);
            this.qualaLinPrintPreview.PerformExportToFile += new PerformExportToFileEventHandler(qualaLinPrintPreview_PerformExportToFile);
            this.qualaLinPrintPreview.PerformPrint += new MethodInvoker(qualaLinPrintPreview_PerformPrint);
            this.qualaLinPrintPreview.PerformPageOrientationChange += new PerformPageOrientationChangeEventHandler(qualaLinPrintPreview_PerformPageOrientationChange);
            this.qualaLinPrintPreview.QueryPageZoom += new QueryPageZoomEventHandler(qualaLinPrintPreview_QueryPageZoom);
            this.qualaLinPrintPreview.QueryIsReportCompleted += new QueryIsReportCompletedEventHandler(qualaLinPrintPreview_QueryIsReportCompleted);
            this.qualaLinPrintPreview.QueryPageNumber += new QueryPageNumberEventHandler(qualaLinPrintPreview_QueryPageNumber);
            this.qualaLinPrintPreview.QueryPageCount += new QueryPageCountEventHandler(qualaLinPrintPreview_QueryPageCount);
            this.qualaLinPrintPreview.PerformCustomization += new MethodInvoker(qualaLinPrintPreview_PerformCustomization);
            this.qualaLinPrintPreview.CloseQuery += new MethodInvoker(qualaLinPrintPreview_CloseQuery);
            this.qualaLinPrintPreview.PerformPageNavigation += new PerformPageNavigationEventHandler(qualaLinPrintPreview_PerformPageNavigation);
            // 
            // viewer
            // 
            this.viewer.BackColor = System.Drawing.Color.DarkGray;
            this.viewer.ForeColor = System.Drawing.Color.White;
            this.viewer.IsMetric = false;
            this.viewer.Location = new System.Drawing.Point(12, 32);
            this.viewer.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.viewer.LookAndFeel.UseDefaultLookAndFeel = false;
            this.viewer.Name = "viewer";
            this.viewer.ShowPageMargins = false;
            this.viewer.Size = new System.Drawing.Size(661, 396);
            this.viewer.TabIndex = 1;
            this.viewer.TabStop = false;
            this.viewer.TooltipForeColor = System.Drawing.Color.Black;
            this.viewer.Visible = false;
            this.Controls.Add(this.viewer);
            // 
            // PucPrintPreview
            // 
            this.Controls.Add(this.qualaLinPrintPreview);
            this.Name = "PucPrintPreview";
            this.Size = new System.Drawing.Size(687, 462);
            this.Shown += new QualaLin.NonVisual.Support.NoEventArgsEventHandler(PucPrintPreview_Shown);
            this.Loading += new CancelEventHandler(PucPrintPreview_Loading);
            ((System.ComponentModel.ISupportInitialize)(this.qualaLinPrintPreview)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
