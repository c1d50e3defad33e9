/*
 * Event signature passing a sender and a design-time SecurityAttributeEnum value.
 */
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
    public delegate void RefreshingControlStateEventHandler(object aSender, SecurityAttributeEnum aDesignTimeSecurityAttribute);
}
