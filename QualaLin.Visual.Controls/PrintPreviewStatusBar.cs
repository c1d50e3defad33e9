/*
 * Three status bar positions: left, middle and right.
 */
namespace QualaLin.Visual.Controls
{
    public enum PrintPreviewStatusBar 
    {
        Left,
        Middle,
        Right
    }
}
