/*
 * Event signature passing a sender and arguments for a closed in-place editor.
 */
using QualaLin.Visual.Controls;

namespace QualaLin.Visual.Controls
{
    public delegate void InplaceEditorClosedEventHandler(object aSender, InplaceEditorClosedEventHandlerArgs aEventArgs);
}
