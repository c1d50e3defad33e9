/*
 * A WinForms label whose colours come from the application appearance palette and whose layout
 * defaults are fixed in the constructor. The ForeColor and AutoSize setters ignore the value they
 * are given. ForeColor is recomputed from IsCommentLabel, and AutoSize is forced to false with the
 * height reset to 20 pixels. LabelHeight switches a 10 by 20 pixel minimum size on or off.
 * BackColor and Margin are hidden from the designer and from serialization, so the values set in
 * the constructor are not replaced by saved designer values.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
    [Designer(typeof(QualaLinLabelDesigner))]
    [ToolboxBitmap(typeof(QualaLinLabel), "QualaLinCoreControls.Images.QualaLinLabel.bmp")]
    public class QualaLinLabel : Label
    {
        /// <summary>
        /// The minimum height is also reapplied as the fixed Height whenever AutoSize is assigned.
        /// </summary>
        private const int MINIMUM_LABEL_HEIGHT_PIXELS = 20;
        private const int MINIMUM_LABEL_WIDTH_PIXELS = 10;
        private bool _isCommentLabel;
        private bool _isTransparentBackColor;
        private QualaLinLabelHeight _labelHeightType = QualaLinLabelHeight.Default;
        private Size _defaultSize = new Size(MINIMUM_LABEL_WIDTH_PIXELS, MINIMUM_LABEL_HEIGHT_PIXELS);
        /// <summary>
        /// In WinForms, an empty size used as MinimumSize places no lower limit on the label's
        /// size.
        /// </summary>
        private Size _noSize = new Size();

        public QualaLinLabel()
        {
            // Right-aligned, fixed-size text with no right margin, so the label sits flush against
            // whatever control follows it.
            Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            AutoSize = false;
            // With UseMnemonic off, an ampersand in Text is drawn literally instead of underlining
            // the next character.
            UseMnemonic = false;
            // This draws text with GDI+ through the Graphics class instead of GDI TextRenderer.
            UseCompatibleTextRendering = true;
            ConfigureLabelHeight(_labelHeightType);
            SetLabelForeColor();
            SetLabelBackColor();
        }

        #region Visible modifications
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [Description("Instructs the label control to use a transparent BackColor.")]
        [DefaultValue(false)]
        [Category("QualaLin")]
        public bool IsTransparentBackColor
        {
            get { return _isTransparentBackColor; }
            set
            {
                _isTransparentBackColor = value;
                SetLabelBackColor();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get { return base.ForeColor; }
            // The assigned value is discarded, and the colour is taken again from the palette
            // according to IsCommentLabel. Designer or code assignments therefore cannot change
            // ForeColor through this setter.
            set { SetLabelForeColor(); }
        }

        [DefaultValue(false)]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                // Any assignment, including true, leaves AutoSize false and snaps Height back to
                // 20 pixels.
                base.AutoSize = false;
                Height = MINIMUM_LABEL_HEIGHT_PIXELS;
            }
        }

        [Category("QualaLin")]
        [Description("Controls the labels' height characteristics.")]
        [DefaultValue(QualaLinLabelHeight.Default)]
        public QualaLinLabelHeight LabelHeight
        {
            get { return _labelHeightType; }
            set { ConfigureLabelHeight(value); }
        }

        private void ConfigureLabelHeight(QualaLinLabelHeight aLabelHeight)
        {
            _labelHeightType = aLabelHeight;
            // Only an enum value of 0 gets the 10 by 20 minimum; every other value clears the
            // minimum with an empty size.
            MinimumSize = (int)aLabelHeight == 0 ? _defaultSize : _noSize;
        }

        [DefaultValue(System.Drawing.ContentAlignment.MiddleRight)]
        public override ContentAlignment TextAlign
        {
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new System.Windows.Forms.Padding Margin
        {
            get { return base.Margin; }
            set { base.Margin = value; }
        }

        #endregion

        #region Look and Feel
        [Description("Instructs the label control to use the comment text color.")]
        [DefaultValue(false)]
        [Category("QualaLin")]
        public bool IsCommentLabel
        {
            get { return _isCommentLabel; }
            set
            {
                _isCommentLabel = value;
                SetLabelForeColor();
            }
        }

        private void SetLabelForeColor()
        {
            // The palette is read only when this runs (in the constructor, and when IsCommentLabel
            // or ForeColor is set), so later palette changes show only after one of those runs
            // again.
            base.ForeColor = _isCommentLabel 
                ? AppController.Appearance.Colors.LabelCommentText
                : AppController.Appearance.Colors.ControlText;
        }

        private void SetLabelBackColor()
        {
            // Transparent wins over the palette's application background whenever
            // IsTransparentBackColor is set.
            base.BackColor = _isTransparentBackColor
                ? Color.Transparent
                : AppController.Appearance.Colors.ApplicationBackGround;
        }
        #endregion
    }
}
