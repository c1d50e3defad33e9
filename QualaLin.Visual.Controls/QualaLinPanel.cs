/*
 * A Windows Forms panel that draws its own one-pixel border and takes its background colour from
 * the application's appearance colours. A designer hides many standard properties from the
 * Properties window. The constructor turns on custom painting and then applies the background and
 * border. The BorderType setter resets Padding and repaints, and OnPaint chooses one of two shared
 * pens by border type. The designer hides BackColor and Padding, which the panel manages itself.
 */
namespace QualaLin.Visual.Controls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Drawing.Design;

    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Forms.Design;
    using QualaLin.NonVisual.Support;
 

    [ToolboxBitmap(typeof(QualaLinPanel), "QualaLinCoreControls.Images.QualaLinPanel.bmp")]
    [Designer(typeof(QualaLinPanelDesigner))]
    public class QualaLinPanel : System.Windows.Forms.Panel
    {
        /// <summary>
        /// Both pens are static and created once for all panels, from the colour values read when
        /// the type is first used.
        /// </summary>
        private static readonly Pen _borderControlPen = new Pen(AppController.Appearance.Colors.ControlBorder);

        private QualaLinControlBorderType _borderType = QualaLinControlBorderType.Default;
        private QualaLinBackgroundColorType _backgroundColorType = QualaLinBackgroundColorType.Default;
        private static readonly Pen _dividerPen = new Pen(AppController.Appearance.Colors.Divider);

        public QualaLinPanel()
        {
            // UserPaint lets OnPaint draw the border, and ResizeRedraw repaints the whole control
            // so the border follows a resize. DoubleBuffer with AllPaintingInWmPaint avoids
            // flicker.
            SetStyle( ControlStyles.UserPaint | ControlStyles.ResizeRedraw | 
                      ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true );
            // This is called directly because the BackgroundColorType setter skips unchanged
            // values and would never apply the default.
            SetBackgroundColor();
            SetBorderType(_borderType);
        }

        [Category("QualaLin"),
        DefaultValue(QualaLinControlBorderType.Default),
        Description("Controls the standard types of border colors used within the QualaLin framework.")]
        public QualaLinControlBorderType BorderType
        {
            get { return _borderType; }
            set { SetBorderType(value); }
        }

        private void SetBorderType(QualaLinControlBorderType aBorderType)
        {
            _borderType = aBorderType;
            // A visible border gets one pixel of padding so that docked children don't cover the
            // border line. Other enum values leave Padding unchanged.
            switch (aBorderType)
            {
                case QualaLinControlBorderType.None:
                    Padding = new Padding(0);
                    break;
                case QualaLinControlBorderType.Default:
                case QualaLinControlBorderType.Divider:
                    Padding = new Padding(1);
                    break;
            }
            // Refresh repaints immediately, so the new border shows at once, including at design
            // time.
            Refresh();
        }

        [Category("QualaLin"),
        DefaultValue(QualaLinBackgroundColorType.Default),
        Description("Controls the standard types of background colors used within the QualaLin framework.")]
        public QualaLinBackgroundColorType BackgroundColorType
        {
            get { return _backgroundColorType; }
            set
            {
                if (_backgroundColorType != value)
                {
                    _backgroundColorType = value;
                    SetBackgroundColor();
                }
            }
        }

        private void SetBackgroundColor()
        {
            // Every type except Transparent uses the alternative application background.
            BackColor = _backgroundColorType == QualaLinBackgroundColorType.Transparent ?
                            Color.Transparent : AppController.Appearance.Colors.ApplicationBackGroundAlternative;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (_borderType == QualaLinControlBorderType.None)
                return;

            // Any border type other than Default, such as Divider, draws with the divider pen.
            Pen borderPen = (_borderType == QualaLinControlBorderType.Default) ? _borderControlPen : _dividerPen;

            // A panel one pixel wide is drawn as a vertical divider line. Otherwise the rectangle
            // is one pixel smaller than the client area, because DrawRectangle covers width plus
            // one pixel. For example, a 100×40 panel is outlined from (0,0) to (99,39).
            if (Width == 1)
                e.Graphics.DrawLine(borderPen, 0, 0, 0, Height);
            else
                e.Graphics.DrawRectangle(borderPen, 0, 0, ClientRectangle.Width - 1, ClientRectangle.Height - 1);
        }
    }

    #region QualaLinPanelDesigner

    public class QualaLinPanelDesigner : ScrollableControlDesigner
    {
        /// <summary>
        /// These names are passed to the property filter so they are kept out of the Properties
        /// window.
        /// </summary>
        private string[] _hiddenProperties =
            {
                "AccessibleDescription",
                "AccessibleName",
                "AccessibleRole",
                "AllowDrop",
                "AutoScroll",
                "AutoScrollMargin",
                "AutoScrollMinSize",
                "AutoSize",
                "AutoSizeMode",
                "BackColor",  
                "BackgroundImage",
                "BackgroundImageLayout",
                "BorderStyle",
                "CausesValidation",
                "ContextMenuStrip",
                "Cursor",
                "Enabled",
                "ForeColor",
                "Font",
                "ImeMode",
                "Margin",
                "MaximumSize",
                "MinimumSize",
                "Padding",
                "RightToLeft",
                "Tag",
                "UseWaitCursor"
            };

        protected override void PostFilterProperties(IDictionary aProperties)
        {
            // The dictionary is filtered against the hidden names first, and then handed to the
            // base designer.
            base.PostFilterProperties(QualaLinSupport.FilterProperties(aProperties, _hiddenProperties));
        }
    }

    #endregion
}
