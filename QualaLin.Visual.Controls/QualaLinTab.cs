/*
 * A DevExpress tab control that takes its colors, font and flat look from the application's shared
 * appearance settings when it is built. A matching designer hides those styling properties from
 * the Properties window. Each appearance value is set together with its Use option, so DevExpress
 * applies the value instead of its default. When the control is enabled or disabled, the active
 * header's text switches between the normal and the disabled text color. The designer strips its
 * listed property names through QualaLinSupport.FilterProperties before base filtering runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTab.Drawing;
using DevExpress.XtraTab.Design;

using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Summary description for QualaLinTab.
	/// </summary>
    [
    ToolboxItem(true),
    Designer(typeof(QualaLinTabDesigner))
    ]
	public class QualaLinTab: XtraTabControl
	{
        private static readonly Padding _tabPagePadding = new Padding(9);

		public QualaLinTab()
		{
            this.Appearance.BackColor = AppController.Appearance.Colors.TabBackGround;
            // Without the Use flag, DevExpress ignores the BackColor set above.
            this.Appearance.Options.UseBackColor = true;

            this.AppearancePage.Header.BackColor = AppController.Appearance.Colors.TabHeaderBackGround1;
            this.AppearancePage.Header.BackColor2 = AppController.Appearance.Colors.TabHeaderBackGround2;
            this.AppearancePage.Header.BorderColor = AppController.Appearance.Colors.TabHeaderBorder;
            this.AppearancePage.Header.ForeColor = AppController.Appearance.Colors.TabHeaderForeGround;
            // Inactive headers blend vertically from BackColor to BackColor2.
            this.AppearancePage.Header.GradientMode = LinearGradientMode.Vertical;
            this.AppearancePage.Header.Options.UseBackColor = true;
            this.AppearancePage.Header.Options.UseBorderColor = true;
            this.AppearancePage.Header.Options.UseForeColor = true;

            this.AppearancePage.HeaderActive.BackColor = AppController.Appearance.Colors.TabHeaderActiveBackGround;
            this.AppearancePage.HeaderActive.BorderColor = AppController.Appearance.Colors.TabHeaderActiveBorder;
            this.AppearancePage.HeaderActive.ForeColor = AppController.Appearance.Colors.TabHeaderActiveForeGround;
            this.AppearancePage.HeaderActive.Options.UseBackColor = true;
            this.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.AppearancePage.HeaderActive.Options.UseForeColor = true;

            this.AppearancePage.PageClient.BackColor = AppController.Appearance.Colors.TabClientBackGround;
            this.AppearancePage.PageClient.Options.UseBackColor = true;

            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.Font = AppController.Appearance.Fonts.Regular;
            this.Name = "QualaLinTab";
            // UseDefaultLookAndFeel is off, so UltraFlat applies here instead of the
            // application-wide look and feel.
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.LookAndFeel.UseWindowsXPTheme = false;
            this.PaintStyleName = "PropertyView";
        }

        #region Override Methods

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Only the active header's text color changes; inactive headers keep theirs.
            AppearancePage.HeaderActive.ForeColor = this.Enabled ? AppController.Appearance.Colors.TabHeaderActiveForeGround : AppController.Appearance.Colors.ControlTextDisabled;
        }
        #endregion
	}

    #region QualaLinTabDesigner
    public class QualaLinTabDesigner : XtraTabControlDesigner
    {
        /// <summary>
        /// Property names removed from the designer's property grid, so the styling fixed by the
        /// constructor can't be changed or serialized at design time.
        /// </summary>
        private string[] _hiddenProperties = new string[] 
        {
            "AccessibleDescription", 
            "AccessibleName", 
            "AccessibleRole", 
            "AllowDrop", 
            "Appearance",
            "AppearancePage",
            "BackColor", 
            "BackgroundImage", 
            "BackgroundImageLayout", 
            "BorderStyle", 
            "BorderStylePage",
            "CausesValidation", 
            "Cursor", 
            "Font",
            "ForeColor", 
            "ImeMode", 
            "LookAndFeel", 
            "Margin", 
            "MaximumSize", 
            "MinimumSize", 
            "Padding",
            "PaintStyleName",
            "RightToLeft",
            "ToolTipController",
            "UseWaitCursor"
        };
        protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
        {
            // The filtered dictionary, not the original one, is handed to the base class.
            base.PostFilterProperties(QualaLinSupport.FilterProperties(aProperties, _hiddenProperties));
        }
    }

    #endregion
}
