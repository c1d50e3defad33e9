/*
 * Callback signature receiving the page orientation to apply.
 */
namespace QualaLin.Visual.Controls
{
    public delegate void PerformPageOrientationChangeEventHandler(PageOrientation aPageOrientation);
}
