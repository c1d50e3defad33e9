/*
 * SplitContainer subclass that draws its own line over the splitter. The constructor makes the
 * background transparent and the splitter 3 pixels wide, and moving the splitter or changing
 * SplitterStyle forces a repaint. OnPaint draws Solid as a splitter-wide line in the soft border
 * colour and other visible styles as a 1-pixel line in the border colour.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
    [ToolboxBitmap(typeof(QualaLinSplitContainer), "QualaLinCoreControls.Images.QualaLinSplitContainer.bmp")]
    public class QualaLinSplitContainer : SplitContainer
    {
        private QualaLinSplitterStyle _splitterStyle = QualaLinSplitterStyle.Solid;


        public QualaLinSplitContainer()
        {
            this.BackColor = Color.Transparent;
            this.SplitterWidth = 3;
            // Repaints after a move so the drawn line follows the new splitter position.
            this.SplitterMoved += new SplitterEventHandler(QualaLinSplitContainer_SplitterMoved);
        }

        private void QualaLinSplitContainer_SplitterMoved(object sender, SplitterEventArgs e)
        {
            this.Invalidate();
        }

        [Category("QualaLin")]
        [Description("Specifies the splitter rendering style.")]
        [DefaultValue(QualaLinSplitterStyle.Solid)]
        public QualaLinSplitterStyle SplitterStyle
        {
            get { return _splitterStyle; }
            // Invalidates so the new style is drawn at once.
            set { _splitterStyle = value; this.Invalidate(); }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Designer serialization hook: BackColor is written only when it differs from the
        /// Transparent default set in the constructor.
        /// </summary>
        private bool ShouldSerializeBackColor()
        {
            return Color.Transparent != this.BackColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // No line when either panel is collapsed or the style is Invisible.
            if (Panel1Collapsed || Panel2Collapsed || _splitterStyle == QualaLinSplitterStyle.Invisible)
                return;

            using (Pen lPen = new Pen(( _splitterStyle == QualaLinSplitterStyle.Solid ? AppController.Appearance.Colors.SplitterSoftBorder : AppController.Appearance.Colors.SplitterBorder), (_splitterStyle == QualaLinSplitterStyle.Solid ? this.SplitterWidth : 1)))
            {
                // Centre of the splitter; with SplitterDistance 100 and width 3 this gives 100 + 3
                // / 2 = 101, using integer division.
                int lLineLocation = this.SplitterDistance + (this.SplitterWidth / 2);
                // Vertical orientation means side-by-side panels, so the line runs top to bottom
                // at the computed x offset; otherwise it runs left to right at that y offset.
                if (Orientation == Orientation.Vertical)
                    e.Graphics.DrawLine(lPen, ClientRectangle.X + lLineLocation, ClientRectangle.Y, ClientRectangle.X + lLineLocation, ClientRectangle.Bottom);
                else
                    e.Graphics.DrawLine(lPen, ClientRectangle.X, ClientRectangle.Y + lLineLocation, ClientRectangle.Right, ClientRectangle.Y + lLineLocation);
            }
        }
    }
}
