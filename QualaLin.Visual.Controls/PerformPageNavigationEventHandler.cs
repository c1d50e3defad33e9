/*
 * Callback signature receiving page navigation request arguments.
 */
namespace QualaLin.Visual.Controls
{
    public delegate void PerformPageNavigationEventHandler(RequestPageNavigationEventHandlerArgs aEventArgs);
}
