/*
 * Event signature passing a sender and bar manager extension collection arguments.
 */
using QualaLin.Visual.Controls;

namespace QualaLin.Visual.Controls
{
    public delegate void GetCustomBarManagersCollectionEventHandler(object aSender, GetBarManagerExtensionCollectionEventHandlerArgs aEventArgs);
}
