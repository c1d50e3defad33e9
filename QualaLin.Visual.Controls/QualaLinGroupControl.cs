/*
 * Implements a docked panel that paints a gradient caption bar at its top and turns a set of
 * per-edge spacing values into the panel's DockPadding, so that child controls sit inside a border
 * below the caption. The edge values live in a nested object that holds a back-reference to its
 * owner. Each setter that receives a new value calls back into the owner, which copies the values
 * into DockPadding and repaints. Group-type presets rewrite the edges together. The caption type
 * decides whether the bar is painted and whether its height counts in the top padding. A designer
 * outlines the resulting client area at design time.
 */
namespace QualaLin.Visual.Controls
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.ComponentModel.Design;
    using QualaLin.NonVisual.Support;

    #region Group Control
    [ToolboxBitmap(typeof(QualaLinGroupControl), "QualaLinCoreControls.Images.QualaLinGroupControl.bmp")]
    [Designer(typeof(QualaLinGroupControlDesigner))]
    [DefaultProperty("DockAndCaptionPadding")]
    public class QualaLinGroupControl : Panel
    {
        /// <summary>
        /// Height reserved for the caption bar. It is added to the top padding through
        /// EffectiveTop, and the painted bar is one less than this because DrawRectangle draws one
        /// pixel beyond its size.
        /// </summary>
        private const           int CAPTION_TEXT_HEIGHT = 18;
        /// <summary>
        /// Gap between the caption bar's left edge and the start of the text. It is also used in
        /// the width clamp of GetCaptionRectangle.
        /// </summary>
        private const           int CAPTION_TEXT_INDENTATION = 4;
        /// <summary>
        /// Shared by every instance and built once. Text is left-aligned, vertically centred,
        /// limited to whole lines and cut at a word with an ellipsis when too long.
        /// </summary>
        private static readonly StringFormat _captionTextFormat = CreateCaptionTextFormat();

        private string _caption;
        private bool _isDesignTimeBoundaryLineVisible;
        /// <summary>
        /// Holds the edge values that OnDockPaddingChanged copies into DockPadding. It keeps a
        /// reference back to this control.
        /// </summary>
        private QualaLinDockPaddingEdges _dockAndCaptionPadding;

        private static StringFormat CreateCaptionTextFormat()
        {
            return new StringFormat(StringFormatFlags.LineLimit)
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center,
                Trimming = StringTrimming.EllipsisWord,
            };
        }

        private QualaLinGroupControlType _groupControlType = QualaLinGroupControlType.Top;
        private QualaLinGroupControlCaptionType _captionType = QualaLinGroupControlCaptionType.Default;

        #region Constructors and Destructor

        public QualaLinGroupControl()
        {
            // Owner-drawn and double-buffered. ResizeRedraw makes the full-width caption repaint
            // whenever the width changes.
            SetStyle(ControlStyles.UserPaint |
                     ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.DoubleBuffer, true);

            BackColor = Color.Transparent;
            _caption = "<Caption>";
            _isDesignTimeBoundaryLineVisible = true;
            // The edges object must exist before the preset below, because its setters call back
            // into this control.
            _dockAndCaptionPadding = new QualaLinDockPaddingEdges(this);
            Dock = DockStyle.Top;
            _dockAndCaptionPadding.SetGroupControlType(_groupControlType);
            // Copies the edges into DockPadding unconditionally. The preset only notifies when a
            // value differs from the current one.
            OnDockPaddingChanged();
        }

        #endregion Constructors and Destructor

        #region Properties
        [RefreshProperties(RefreshProperties.All)]
        [Category("QualaLin")]
        [Description("Border size of the group control and spacing around the header caption.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public QualaLinDockPaddingEdges DockAndCaptionPadding
        {
            get { return _dockAndCaptionPadding; }
            // Replaces the object without updating DockPadding or repainting. The new values are
            // applied on the next edge change or padding update.
            set { _dockAndCaptionPadding = value; }
        }
        
        [Description("Group control caption.")]
        [DefaultValue("<Caption>")]
        [Category("QualaLin")]
        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                // The caption text does not affect layout, so a repaint is enough.
                Invalidate();
            }
        }

        [Category("QualaLin")]
        [DefaultValue(QualaLinGroupControlCaptionType.Default)]
        [Description("Show regular caption, full width caption or hide the caption alltogether.")]
        public QualaLinGroupControlCaptionType CaptionType
        {
            get { return _captionType; }
            set
            {
                _captionType = value;
                // The caption type changes EffectiveTop, so the padding is recomputed as well as
                // repainted.
                OnDockPaddingChanged();
            }
        }

        [Description("Show or hide the client area boundary at design time. Design-time only property.")]
        [Category("QualaLin")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue(true)]
        public bool IsDesignTimeBoundaryLineVisible
        {
            get { return _isDesignTimeBoundaryLineVisible; }
            set
            {
                _isDesignTimeBoundaryLineVisible = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Overridden only to declare Top as the default, matching the constructor.
        /// </summary>
        [DefaultValue(DockStyle.Top)]
        public override DockStyle Dock
        {
            get { return base.Dock; }
            set { base.Dock = value; }
        }

        [Category("QualaLin")]
        [Description("Automatically controls the DockAndCaptionPadding settings.")]
        [DefaultValue(QualaLinGroupControlType.Top)]
        public QualaLinGroupControlType GroupControlType
        {
            get { return _groupControlType;}
            set 
            {
                _groupControlType = value;
                // Each preset assignment goes through the edge setters, which notify this control.
                // No separate padding update is needed here.
                _dockAndCaptionPadding.SetGroupControlType(value);
            }
        }

        #endregion Properties

        #region Protected methods

        internal void OnDockPaddingChanged()
        {
            DockPadding.Left = DockAndCaptionPadding.Left;
            DockPadding.Right = DockAndCaptionPadding.Right;
            DockPadding.Bottom = DockAndCaptionPadding.Bottom;
            // Top padding includes the caption. For example, Top 12 plus CaptionSpacing 10 plus
            // the bar height 18 gives 40 with a visible caption, or just 12 when CaptionType is
            // None.
            DockPadding.Top = DockAndCaptionPadding.EffectiveTop;
            Invalidate();
        }

        /// <summary>
        /// Exposes the constant to the nested edges class for EffectiveTop.
        /// </summary>
        internal int CaptionTextHeight
        {
            get { return CAPTION_TEXT_HEIGHT; }
        }

        #endregion Protected methods
        
        #region Overridden methods
       
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // With no caption, nothing extra is drawn, and EffectiveTop also drops the caption
            // height, so children move up.
            if (_captionType == QualaLinGroupControlCaptionType.None) return;
            PaintHeader(e.Graphics);
        }
        #endregion Overridden methods


        #region Private methods
        private void PaintHeader(Graphics aGraphics)
        {
            Rectangle backRect = GetCaptionRectangle();
            // The text area is inset 4 pixels from the left and 1 from the top of the bar.
            RectangleF textRectangle = new RectangleF(backRect.Left + CAPTION_TEXT_INDENTATION, backRect.Top + 1,
                                                      backRect.Width - CAPTION_TEXT_INDENTATION, backRect.Height - 1);
            // An angle of 90 runs the gradient vertically, from the first colour at the top to the
            // second at the bottom. Only this brush is created and disposed per paint; the pen and
            // text brush are shared statics.
            using (Brush backBrush = new LinearGradientBrush(backRect, AppController.Appearance.Colors.GroupControlCaptionBackGround1,
                                                                AppController.Appearance.Colors.GroupControlCaptionBackGround2,
                                                      90))
            {
                aGraphics.FillRectangle(backBrush, backRect);
                aGraphics.DrawRectangle(_captionBorderPen, backRect);
                aGraphics.DrawString(Caption, AppController.Appearance.Fonts.Bold, _captionTextBrush, textRectangle, _captionTextFormat);
            }
        }

        private Rectangle GetCaptionRectangle()
        {
            // Unless Indented, the bar starts at -1. Its left and right border lines then fall
            // just outside the visible area, leaving only the top and bottom lines.
            int left = _captionType == QualaLinGroupControlCaptionType.Indented ? DockAndCaptionPadding.Left : -1;
            int right = _captionType == QualaLinGroupControlCaptionType.Indented ? DockAndCaptionPadding.Right : -1;
            // Width 200, non-indented: 200+1+1-1-4 = 196, then +4 gives 200, so the bar spans -1
            // to 199 and its right border is drawn at 200, off-screen. Indented with 12/12:
            // 200-12-12-1-4 = 171, then +4 gives 175, and the right border lands at 187.
            int width = Width - left - right - 1 - CAPTION_TEXT_INDENTATION;
            // If less than 2 pixels remain after the indentation, the width is pinned to 2 so the
            // rectangle never becomes empty or negative.
            width = width < 2 ? 2 : width + CAPTION_TEXT_INDENTATION;

            // The bar sits at the Top spacing, and CaptionSpacing then separates it from the
            // children.
            Rectangle span = new Rectangle(left, DockAndCaptionPadding.Top, width , CaptionTextHeight - 1);
            return span;
        }

        /// <summary>
        /// Called by the property grid's Reset command for DockAndCaptionPadding. The fresh object
        /// uses the class defaults (all edges 12, caption spacing 10), not the current group type's
        /// preset.
        /// </summary>
        private void ResetDockAndCaptionPadding()
        {
            _dockAndCaptionPadding = new QualaLinDockPaddingEdges(this);
            OnDockPaddingChanged();
        }

        /// <summary>
        /// Created once at type initialization from the appearance colours and shared by all
        /// instances.
        /// </summary>
        static readonly Pen   _captionBorderPen = new Pen(AppController.Appearance.Colors.ControlBorder);
        static readonly Brush _captionTextBrush = new SolidBrush(AppController.Appearance.Colors.LabelText);

        #endregion Private methods

        public class QualaLinDockPaddingEdges
        {
            private const int DEFAULT_SPACING = 12;
            private const int DEFAULT_CAPTION_SPACING = 10;

            /// <summary>
            /// The owner is notified from every setter so that DockPadding stays in step with these
            /// values.
            /// </summary>
            QualaLinGroupControl _ownerControl;

            private int _left          = DEFAULT_SPACING;
            private int _right         = DEFAULT_SPACING;
            private int _top           = DEFAULT_SPACING;
            private int _captionSpacing = DEFAULT_CAPTION_SPACING;
            private int _bottom        = DEFAULT_SPACING;

            internal QualaLinDockPaddingEdges(QualaLinGroupControl aParentControl)
            {
                _ownerControl = aParentControl;
            }
            
            private void NotifyOwnerControl()
            {
                _ownerControl.OnDockPaddingChanged();
            }

            [DefaultValue(DEFAULT_SPACING)]
            public int Bottom
            {
                get { return _bottom; }
                set
                {
                    // Assigning the current value returns early without notifying. A negative
                    // value throws before anything changes.
                    if (_bottom == value) return;
                    if (value < 0) throw new ArgumentOutOfRangeException("Bottom", "Must be greater or equal to zero.");
                    _bottom = value;
                    NotifyOwnerControl();
                }
            }

            [DefaultValue(DEFAULT_SPACING)]
            public int Left
            {
                get { return _left; }
                set
                {
                    if (_left == value) return;
                    if (value < 0) throw new ArgumentOutOfRangeException("Left", "Must be greater or equal to zero.");
                    _left = value;
                    NotifyOwnerControl();
                }
            }

            [DefaultValue(DEFAULT_SPACING)]
            public int Right
            {
                get { return _right; }
                set
                {
                    if (_right == value) return;
                    if (value < 0) throw new ArgumentOutOfRangeException("Right", "Must be greater or equal to zero.");
                    _right = value;
                    NotifyOwnerControl();
                }
            }

            [DefaultValue(DEFAULT_SPACING)]
            public int Top
            {
                get { return _top; }
                set
                {
                    if (_top == value) return;
                    if (value < 0) throw new ArgumentOutOfRangeException("Top", "Must be greater or equal to zero.");
                    _top = value;
                    NotifyOwnerControl();
                }
            }

            [DefaultValue(DEFAULT_CAPTION_SPACING)]
            public int CaptionSpacing
            {
                get { return _captionSpacing; }
                set
                {
                    if (_captionSpacing == value) return;
                    if (value < 0) throw new ArgumentOutOfRangeException("CaptionSpacing", "Must be greater or equal to zero.");
                    _captionSpacing = value;
                    NotifyOwnerControl();
                }
            }

            [Browsable(false)]
            internal int EffectiveTop
            {
                // Reads the owner's caption type on each call, so the result follows CaptionType
                // changes without being stored.
                get { return Top + (_ownerControl.CaptionType == QualaLinGroupControlCaptionType.None ? 0 : CaptionSpacing + _ownerControl.CaptionTextHeight); }
            }

            internal void SetGroupControlType(QualaLinGroupControlType aGroupControlType)
            {
                // Each assignment below notifies the owner separately when it changes a value, so
                // one preset can trigger several padding updates and repaints. A value outside
                // these four cases leaves the edges unchanged.
                switch (aGroupControlType)
                { 
                    // Top keeps side and top borders of 12 and no bottom border.
                    case QualaLinGroupControlType.Top:
                        CaptionSpacing = DEFAULT_CAPTION_SPACING;
                        Right = Top = Left = DEFAULT_SPACING;
                        Bottom = 0;
                        break;
                    // Bottom uses a reduced top of 10 and a full bottom of 12.
                    case QualaLinGroupControlType.Bottom:
                        CaptionSpacing = DEFAULT_CAPTION_SPACING;
                        Right = Left = Bottom = DEFAULT_SPACING;
                        Top = DEFAULT_CAPTION_SPACING;
                        break;
                    // Middle uses a top of 10 and no bottom, so stacked groups sit close together.
                    case QualaLinGroupControlType.Middle:
                        Top = CaptionSpacing = DEFAULT_CAPTION_SPACING;
                        Right = Left = DEFAULT_SPACING;
                        Bottom = 0;
                        break; 
                    case QualaLinGroupControlType.Default:
                        CaptionSpacing = DEFAULT_CAPTION_SPACING;
                        Right = Left = Bottom = Top = DEFAULT_SPACING;
                        break;
                }
            }
        }
    }
    #endregion Group Control



    /// <summary>
    /// As a ParentControlDesigner, it lets controls be dropped into the group at design time.
    /// </summary>
    public class QualaLinGroupControlDesigner: ParentControlDesigner
    {
        private QualaLinGroupControl DesignedControl
        {
            get { return (QualaLinGroupControl)Control; }
        }

        protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
        {
            // The property list passes through the shared filter before the base designer sees it.
            base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties) );
        }
        
       
        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            base.OnPaintAdornments(pe);

            if (DesignedControl.IsDesignTimeBoundaryLineVisible)
                DrawBorder(pe.Graphics);
        }

        /// <summary>
        /// The dashed rectangle marks where docked children will sit. For a 200x100 client area
        /// with the Top preset and a visible caption, it is drawn at x 12, y 40 with size 175x59.
        /// </summary>
        private void DrawBorder(Graphics aGraphics)
        {
            using (Pen pen = new Pen(AppController.Appearance.Colors.ControlTextDisabled))
            {
                pen.DashStyle = DashStyle.Dash;
                Rectangle rect = DesignedControl.ClientRectangle;
                rect.X += DesignedControl.DockAndCaptionPadding.Left;
                // The extra 1 offsets DrawRectangle's one-pixel overhang, so the right line lands
                // at Width - Right - 1, matching the right border of an indented caption.
                rect.Width -= DesignedControl.DockAndCaptionPadding.Left + DesignedControl.DockAndCaptionPadding.Right + 1;
                rect.Y += DesignedControl.DockAndCaptionPadding.EffectiveTop;
                rect.Height -= DesignedControl.DockAndCaptionPadding.EffectiveTop + DesignedControl.DockAndCaptionPadding.Bottom + 1;
                aGraphics.DrawRectangle(pen, rect);
            }
        }
    }
}
