/*
 * Query callback with no arguments that returns a PageZoom value.
 */
namespace QualaLin.Visual.Controls
{
    public delegate PageZoom QueryPageZoomEventHandler();
}
