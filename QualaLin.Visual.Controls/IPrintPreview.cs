/*
 * Contract for a print preview: refresh orientation, zoom, page number and status bar text, and
 * expose report completion and enabled state.
 */
namespace QualaLin.Visual.Controls
{
    public interface IPrintPreview
    {
        void UpdatePageOrientation();
        void UpdatePageZoom();
        void UpdatePageNumber();
        void UpdateStatusBar(PrintPreviewStatusBar aPrintPreviewStatusBar, string aStatus);

        bool IsReportCompleted { get; }
        bool Enabled { get; set; }
    }
}
