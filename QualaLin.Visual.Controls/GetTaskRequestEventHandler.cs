/*
 * Event signature passing a sender and a GetTaskRequestEventHandlerArgs instance.
 */
using QualaLin.Visual.Controls;

namespace QualaLin.Visual.Controls
{
    public delegate void GetTaskRequestEventHandler(object aSender, GetTaskRequestEventHandlerArgs aEventArgs);
}
