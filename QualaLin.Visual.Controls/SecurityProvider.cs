/*
 * Extends the security provider to DevExpress toolbar items. A BarItem gets a default level of
 * View, and anything else keeps SystemAdministrator. A control is enabled when the current user's
 * level, cast to int, is at least the required one. Extendable targets are bar items, link labels,
 * and other controls except scrollable containers, labels and bar dock controls.
 */
#region System Directives.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
#endregion

#region DevExpress Directives.
using DevExpress.XtraBars;
#endregion

#region QualaLin Directives.
using QualaLin.NonVisual.Support;
#endregion QualaLin Directives.

namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// Summary description for SecurityProvider.
    /// </summary>
    /// 
    [
    DesignTimeVisible(true),
    ToolboxBitmap(typeof(SecurityProvider), "Security.SecurityProvider.bmp"),
    ToolboxItem(true)
    ]
    public class SecurityProvider : SecurityProviderBase
    {
        public SecurityProvider()
        {
        }

        public SecurityProvider(IContainer aContainer) : base(aContainer)
        {
        }

        #region Override Methods
        /// <summary>
        /// Toolbar items default to View so they stay usable unless a stricter level is set;
        /// other controls keep the administrator default.
        /// </summary>
        protected override SecurityAttributeEnum DoGetRequiredSecurityAttribute(object aControl)
        {
            if (aControl is BarItem) return SecurityAttributeEnum.View;
            else return SecurityAttributeEnum.SystemAdministrator;
        }
        protected override void DoSetControlEnabledState(object aControl, SecurityAttributeEnum aRequiredSecurityAttribute)
        {
            // Compares the enum values as integers. For example, a user level casting to 2 against
            // a required 3 gives Enabled false.
            if (aControl is Control)
                (aControl as Control).Enabled = (int)AppController.Security.UserSecurityAttribute >= (int)aRequiredSecurityAttribute;
            else if (aControl is LinkLabel)
                (aControl as LinkLabel).Enabled = (int)AppController.Security.UserSecurityAttribute >= (int)aRequiredSecurityAttribute;
            else if (aControl is BarItem)
                (aControl as BarItem).Enabled = (int)AppController.Security.UserSecurityAttribute >= (int)aRequiredSecurityAttribute;
            else throw new ApplicationException("Control is of an unsupported type.");
        }

        public override bool CanExtend(object aExtendee)
        {
            // LinkLabel derives from Label, so it must be accepted here before the Label exclusion
            // below.
            if (aExtendee is BarItem || aExtendee is LinkLabel)
                return true;
            if (aExtendee is Control)
            {
                // BarDockControl is excluded along with containers and plain labels.
                if (aExtendee is ScrollableControl || aExtendee is Label || aExtendee is BarDockControl)
                    return false;
                else
                    return true;
            }
            else return false;
        }
        #endregion Override Methods
    }
}
