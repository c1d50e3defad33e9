/*
 * Callback signature receiving a PageZoom value to apply.
 */
namespace QualaLin.Visual.Controls
{
    public delegate void PerformPageZoomChangeEventHandler(PageZoom aPageZoom);
}
