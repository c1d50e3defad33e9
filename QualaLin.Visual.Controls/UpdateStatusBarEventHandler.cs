/*
 * Callback signature naming a status bar position and the status text for it.
 */
namespace QualaLin.Visual.Controls
{
    public delegate void UpdateStatusBarEventHandler(PrintPreviewStatusBar aPrintPreviewStatusBar, string aStatus);
}
