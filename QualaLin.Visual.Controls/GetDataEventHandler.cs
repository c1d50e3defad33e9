/*
 * Event signature passing a sender and a GetDataEventHandlerArgs instance to handlers.
 */
using QualaLin.Visual.Controls;

namespace QualaLin.Visual.Controls
{
    public delegate void GetDataEventHandler(object aSender, GetDataEventHandlerArgs aEventArgs);
}
