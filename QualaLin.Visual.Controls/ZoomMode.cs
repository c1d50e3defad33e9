/*
 * Zoom choices: a zoom factor, the whole page, or the page width.
 */
namespace QualaLin.Visual.Controls
{
    public enum ZoomMode
    {
        Factor,
        WholePage,
        PageWidth
    }
}
