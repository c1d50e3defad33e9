/*
 * A top-docked panel that paints a bold caption with an underline, plus an optional description,
 * in its top area. It pushes child controls below and to the right of that header through
 * DockPadding. The nested QualaLinDockPaddingEdges holds the border and spacing values, validates
 * them, and calls back OnDockPaddingChanged on the owner whenever one changes.
 * OnDockPaddingChanged recomputes DockPadding from the effective offsets and invalidates. Toggling
 * the caption or description, or changing the description height, also goes through
 * OnDockPaddingChanged, so layout and painting stay consistent. The designer adds verbs that
 * reorder the group among its siblings and draws a dashed outline of the child area.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QualaLin.Visual.Controls.Properties;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using QualaLin.NonVisual.Support;
using System.Drawing.Drawing2D;

namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// DefaultProperty picks which property the property grid selects first. The toolbox bitmap is
    /// loaded from an embedded resource by name.
    /// </summary>
    [Designer(typeof(QualaLinTaskPaneGroupControlDesigner))]
    [ToolboxBitmap(typeof(QualaLinTaskPaneGroupControl), "QualaLinCoreControls.Images.QualaLinTaskPaneGroupControl.bmp")]
    [DefaultProperty("DockAndCaptionPadding")]
    public class QualaLinTaskPaneGroupControl : Panel
    {
        /// <summary>
        /// The caption band's height in pixels. EffectiveTop adds it to the top offset, and
        /// GetCaptionRectangle draws the caption within it.
        /// </summary>
        private const int CAPTION_TEXT_HEIGHT = 16;

        /// <summary>
        /// Default for DescriptionHeight. It is also used as that property's DefaultValue.
        /// </summary>
        private const int DESCRIPTION_HEIGHT = 27;

        /// <summary>
        /// Gap between the caption underline and the description text. It is also counted in
        /// EffectiveTop when the description is visible.
        /// </summary>
        private const int DESCRIPTION_SPACING = 2;

        /// <summary>
        /// Text formats, pens and brushes are static and built once when the type is initialised.
        /// Every instance shares them, and the AppController colours are read only at that moment.
        /// </summary>
        private static readonly StringFormat _captionTextFormat = CreateCaptionTextFormat();

        private static readonly StringFormat _descriptionTextFormat = CreateDescriptionTextFormat();

        private static readonly Pen _captionBorderPen = new Pen(AppController.Appearance.Colors.TaskPaneCaptionBorder);

        private static readonly Brush _captionTextBrush = new SolidBrush(AppController.Appearance.Colors.LabelText);

        private static readonly Brush _captionTextDisabledBrush = new SolidBrush(AppController.Appearance.Colors.LabelTextDisabled);

        #region Private Variable Declarations

        /// <summary>
        /// Every Caption or Description assignment only repaints, because these values do not
        /// change the layout.
        /// </summary>
        private string                              _caption;

        private string                              _description;

        private bool                                _isDescriptionVisible;

        /// <summary>
        /// Added to EffectiveTop when the description is visible, and used as the height of the
        /// description drawing area.
        /// </summary>
        private int                                 _descriptionHeight;

        private bool                                _isCaptionVisible = true;

        /// <summary>
        /// Read only by the designer's OnPaintAdornments to decide whether to draw the dashed
        /// child-area outline.
        /// </summary>
        private bool                                _isDesignTimeBoundaryLineVisible;

        /// <summary>
        /// Created in the constructor with this control as owner, so its setters can call back
        /// OnDockPaddingChanged.
        /// </summary>
        private QualaLinDockPaddingEdges                _dockAndCaptionPadding;

        #endregion

        #region Private Methods


        /// <summary>
        /// CreateCaptionTextFormat
        /// </summary>
        private static StringFormat CreateCaptionTextFormat()
        {
            // LineLimit shows only whole lines, and EllipsisWord ends trimmed text at a word with
            // "...". The caption is vertically centred in its band.
            return new StringFormat(StringFormatFlags.LineLimit)
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center,
                Trimming = StringTrimming.EllipsisWord
            };
        }

        /// <summary>
        /// CreateDescriptionTextFormat
        /// </summary>
        private static StringFormat CreateDescriptionTextFormat()
        {
            // Same flags as the caption format, but the text is aligned to the top of the
            // description area, so extra lines flow downward.
            return new StringFormat(StringFormatFlags.LineLimit)
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near,
                Trimming = StringTrimming.EllipsisWord
            };
        }

        #endregion

        #region Constructor

        /// <summary>
        /// QualaLinTaskPaneGroupControl
        /// </summary>
        public QualaLinTaskPaneGroupControl()
        {
            // UserPaint with AllPaintingInWmPaint and DoubleBuffer draws the header without
            // flicker. ResizeRedraw repaints on every resize, because the caption width depends on
            // Width.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            BackColor = Color.Transparent;
            _caption = "<Caption>";
            _description = "<Description>";
            _descriptionHeight = DESCRIPTION_HEIGHT;
            _isDesignTimeBoundaryLineVisible = true;
            // Must exist before OnDockPaddingChanged is called below, which reads its effective
            // offsets.
            _dockAndCaptionPadding = new QualaLinDockPaddingEdges(this);
            Dock = DockStyle.Top;
            // Computes DockPadding from the default edges. With the caption visible and no
            // description, that gives Left 10, Top 26, Right 4 and Bottom 0.
            OnDockPaddingChanged();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// ExpandableObjectConverter lets the property grid expand the nested edges. Content
        /// serialization writes each edge value rather than assigning a new instance.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("Border size of the task pane group control and spacing around the header caption.")]
        [Category("QualaLin")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public QualaLinDockPaddingEdges DockAndCaptionPadding
        {
            get { return _dockAndCaptionPadding;  }
            // Stores the instance without recomputing DockPadding. Edge changes made through the
            // instance's own setters do trigger recomputation.
            set { _dockAndCaptionPadding = value; }
        }

        [DefaultValue("<Caption>")]
        [Category("QualaLin")]
        [Description("Task pane group control caption.")]
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; Invalidate(); }
        }

        [Description("Show or hide the task pane group control caption.")]
        [Category("QualaLin")]
        [DefaultValue(true)]
        public bool IsCaptionVisible
        {
            get { return _isCaptionVisible; }
            // Showing or hiding the caption changes EffectiveTop, so DockPadding is recomputed
            // rather than just repainting.
            set { _isCaptionVisible = value; OnDockPaddingChanged(); }
        }

        [Description("Task pane group control description.")]
        [DefaultValue("<Description>")]
        [Category("QualaLin")]
        public string Description
        {
            get { return _description; }
            set { _description = value; Invalidate(); }
        }

        [DefaultValue(false)]
        [Description("Show or hide the task pane group control description.")]
        [Category("QualaLin")]
        public bool IsDescriptionVisible
        {
            get { return _isDescriptionVisible; }
            // Like IsCaptionVisible, this shifts children up or down by DescriptionHeight plus
            // DescriptionSpacing.
            set { _isDescriptionVisible = value; OnDockPaddingChanged(); }
        }

        [DefaultValue(DESCRIPTION_HEIGHT)]
        [Description("Description height in pixels.")]
        [Category("QualaLin")]
        public int DescriptionHeight
        {
            get { return _descriptionHeight; }
            // No range check is made here, unlike the edge values in QualaLinDockPaddingEdges.
            set { _descriptionHeight = value; OnDockPaddingChanged(); }
        }

        /// <summary>
        /// Hidden serialization keeps this design-time toggle out of generated code.
        /// </summary>
        [Description("Show or hide the client area boundary at design time. Design-time only property.")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("QualaLin")]
        public bool IsDesignTimeBoundaryLineVisible
        {
            get { return _isDesignTimeBoundaryLineVisible; }
            set { _isDesignTimeBoundaryLineVisible = value; Invalidate(); }
        }

        /// <summary>
        /// The override only attaches DefaultValue(DockStyle.Top), matching the constructor, so
        /// that value is not serialized.
        /// </summary>
        [DefaultValue(DockStyle.Top)]
        public override DockStyle Dock
        {
            get
            {
                return base.Dock;
            }
            set
            {
                base.Dock = value;
            }
        }

        #endregion

        /// <summary>
        /// Left uses EffectiveLeft, so children are indented past the header. Top uses
        /// EffectiveTop, so children start below the caption and description. Right and Bottom are
        /// copied as they are.
        /// </summary>
        internal void OnDockPaddingChanged()
        {
            DockPadding.Left   = DockAndCaptionPadding.EffectiveLeft;
            DockPadding.Right  = DockAndCaptionPadding.Right;
            DockPadding.Bottom = DockAndCaptionPadding.Bottom;
            DockPadding.Top    = DockAndCaptionPadding.EffectiveTop;
                        
            // Repaints because the header position and the set of visible parts may have changed
            // along with the padding.
            Invalidate();
        }

        internal int CaptionTextHeight
        {
            get {return CAPTION_TEXT_HEIGHT;}
        }

        internal int DescriptionSpacing
        {
            get { return DESCRIPTION_SPACING; }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Repaints so that PaintHeader switches between the enabled and disabled caption
            // brushes.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The base Panel paint runs first, and the header is drawn on top of it.
            PaintHeader(e.Graphics);
        }

        /// <summary>
        /// Draws the caption and its underline, then the description below the underline, each only
        /// when visible. Both use the disabled brush when the control is disabled.
        /// </summary>
        private void PaintHeader(Graphics aGraphics)
        {

            //Draw caption text
            Rectangle captionRectangle = GetCaptionRectangle();
            if (IsCaptionVisible)
            {
                // One pixel shorter than the caption rectangle, so the text does not overlap the
                // underline drawn at the rectangle's bottom edge.
                RectangleF captionTextArea = new RectangleF(captionRectangle.Left, captionRectangle.Top, captionRectangle.Width, captionRectangle.Height - 1);
                aGraphics.DrawString(Caption,
                                        AppController.Appearance.Fonts.Bold,
                                        Enabled ? _captionTextBrush : _captionTextDisabledBrush,
                                        captionTextArea, _captionTextFormat);

                // The underline spans the caption width at Top + 15, which is y = 21 with the
                // default Top of 6.
                aGraphics.DrawLine(_captionBorderPen, captionRectangle.Left, captionRectangle.Bottom, captionRectangle.Right, captionRectangle.Bottom);
            }

            //Draw caption description
            if (IsDescriptionVisible)
            {
                // Starts DescriptionSpacing below the underline. With defaults, that is y = 21 + 2
                // = 23, and the area is DescriptionHeight pixels tall.
                RectangleF captionDescriptionArea = new RectangleF(captionRectangle.Left, captionRectangle.Bottom + DescriptionSpacing, captionRectangle.Width, DescriptionHeight);
                aGraphics.DrawString(Description,
                                        AppController.Appearance.Fonts.Regular,
                                        Enabled ? _captionTextBrush : _captionTextDisabledBrush,
                                        captionDescriptionArea, _descriptionTextFormat);
            }
        }

        /// <summary>
        /// Uses the plain Left and Top edges, not the effective ones, so the header sits outside
        /// the indented child area.
        /// </summary>
        private Rectangle GetCaptionRectangle()
        {
            // For example, a Width of 200 with Left 4 and Right 4 gives a width of 191. Narrow
            // controls are clamped to a width of 2, so the rectangle never has a zero or negative
            // width.
            int captionWidth = Width - DockAndCaptionPadding.Left - DockAndCaptionPadding.Right - 1;
            captionWidth = captionWidth < 2 ? 2 : captionWidth;
            // The height is CaptionTextHeight - 1, which is 15, when the caption is visible, and 0
            // otherwise. With a hidden caption, the description starts just below Top.
            Rectangle captionRectangle = new Rectangle(DockAndCaptionPadding.Left, 
                                                        DockAndCaptionPadding.Top, 
                                                        captionWidth,
                                                        IsCaptionVisible ? CaptionTextHeight - 1 : 0);
            return captionRectangle;
        }

        /// <summary>
        /// The designer finds Reset methods by name. This replaces the edges with a fresh default
        /// instance and reapplies DockPadding.
        /// </summary>
        private void ResetDockAndCaptionPadding()
        {
            _dockAndCaptionPadding = new QualaLinDockPaddingEdges(this);
            OnDockPaddingChanged();
        }

        #region QualaLinDockPaddingEdges Class
        /// <summary>
        /// Holds the border and spacing values for the owning group. Every setter ignores an
        /// unchanged value, throws on a negative one, and otherwise stores it and makes the owner
        /// recompute DockPadding.
        /// </summary>
        public class QualaLinDockPaddingEdges
        {
            private const int DEFAULT_SPACING = 6;
            private QualaLinTaskPaneGroupControl    _ownerControl;
            private int                         _left = 4;
            private int                         _right = 4;
            private int                         _top = 6;
            private int                         _captionSpacing = 4;
            private int                         _childControlIndentation = 6;
            private int                         _bottom = 0;

            /// <summary>
            /// Internal, so instances are only created by the owning control and always carry a
            /// non-null owner.
            /// </summary>
            internal QualaLinDockPaddingEdges(QualaLinTaskPaneGroupControl aParentControl)
            {
                _ownerControl = aParentControl;
            }

            private void NotifyOwnerControl()
            {
                // Calls back into the owner, which copies the effective offsets into DockPadding
                // and repaints.
                _ownerControl.OnDockPaddingChanged();
            }

            [DefaultValue(0)]
            public int Bottom
            {
                get { return _bottom; }
                set
                {
                    // An equal value returns early, so nothing is notified and no repaint happens.
                    // The negative check applies only when the value differs.
                    if (_bottom != value)
                        if (value < 0)
                            throw new ArgumentOutOfRangeException("Bottom", "Must be greater or equal to zero.");
                        else
                        {
                            _bottom = value;
                            NotifyOwnerControl();
                        }
                }
            }

            [DefaultValue(4)]
            public int Left
            {
                get { return _left; }
                set
                {
                    if (_left != value)
                        if (value < 0)
                            throw new ArgumentOutOfRangeException("Left", "Must be greater or equal to zero.");
                        else
                        {
                            _left = value;
                            NotifyOwnerControl();
                        }
                }
            }

            [DefaultValue(4)]
            public int Right
            {
                get { return _right; }
                set
                {
                    if (_right != value)
                        if (value < 0)
                            throw new ArgumentOutOfRangeException("Right", "Must be greater or equal to zero.");
                        else
                        {
                            _right = value;
                            NotifyOwnerControl();
                        }
                }
            }

            [DefaultValue(6)]
            public int Top
            {
                get { return _top; }
                set
                {
                    if (_top != value)
                        if (value < 0)
                            throw new ArgumentOutOfRangeException("Top", "Must be greater or equal to zero.");
                        else
                        {
                            _top = value;
                            NotifyOwnerControl();
                        }
                }
            }

            [DefaultValue(4)]
            public int CaptionSpacing
            {
                get { return _captionSpacing; }
                set
                {
                    if (_captionSpacing != value)
                        if (value < 0)
                            throw new ArgumentOutOfRangeException("CaptionSpacing", "Must be greater or equal to zero.");
                        else
                        {
                            _captionSpacing = value;
                            NotifyOwnerControl();
                        }
                }
            }

            [DefaultValue(6)]
            public int ChildControlIndentation
            {
                get { return _childControlIndentation; }
                set
                {
                    if (_childControlIndentation != value)
                        if (value < 0)
                            throw new ArgumentOutOfRangeException("ChildControlIndentation", "Must be greater or equal to zero.");
                        else
                        {
                            _childControlIndentation = value;
                            NotifyOwnerControl();
                        }
                }
            }

            /// <summary>
            /// The top offset for child controls. With defaults and both parts visible, it is 6 +
            /// (16 + 4) + (27 + 2) = 55. With the caption only, it is 26.
            /// </summary>
            [Browsable(false)]
            internal int EffectiveTop
            {
                get
                {
                    return Top + (_ownerControl.IsCaptionVisible ? _ownerControl.CaptionTextHeight + CaptionSpacing : 0) +
                            (_ownerControl.IsDescriptionVisible ? _ownerControl.DescriptionHeight + _ownerControl.DescriptionSpacing : 0);
                }
            }

            /// <summary>
            /// Children are indented ChildControlIndentation beyond the header's left edge. With
            /// defaults that is 4 + 6 = 10.
            /// </summary>
            [Browsable(false)]
            internal int EffectiveLeft
            {
                get { return Left + ChildControlIndentation; }
            }
        }
        #endregion

    }

    /// <summary>
    /// A parent designer, so child controls can be dropped into the group at design time. It adds
    /// four verbs that change the group's position among its siblings.
    /// </summary>
    public class QualaLinTaskPaneGroupControlDesigner : ParentControlDesigner
    {
        /// <summary>
        /// Top and bottom refer to the docking order. With top docking, WinForms lays out the
        /// highest child index first, so the last control in the parent's collection appears at the
        /// top.
        /// </summary>
        private DesignerVerbCollection  _designerVerbs;
        private DesignerVerb            _dvGroupMoveUp;
        private DesignerVerb            _dvGroupMoveDown;
        private DesignerVerb            _dvGroupMoveToTop;
        private DesignerVerb            _dvGroupMoveToBottom;
        private IDesignerHost  _designerHost;
        
        private IDesignerHost DesignerHost
        {
            get
            {
                return _designerHost ?? (_designerHost = (IDesignerHost)GetService(typeof(IDesignerHost)));
            }
        }

        public QualaLinTaskPaneGroupControlDesigner()
        {
            _designerVerbs       = new DesignerVerbCollection();
            _dvGroupMoveUp       = new DesignerVerb("Move Up", GroupMoveUp);
            _dvGroupMoveDown     = new DesignerVerb("Move Down", GroupMoveDown);
            _dvGroupMoveToTop    = new DesignerVerb("Move to Top", GroupMoveToTop);
            _dvGroupMoveToBottom = new DesignerVerb("Move to Bottom", GroupMoveToBottom);

            // Added in menu order from top to bottom. The Verbs getter refreshes their Enabled
            // state each time it is read.
            _designerVerbs.Add(_dvGroupMoveToTop);
            _designerVerbs.Add(_dvGroupMoveUp);
            _designerVerbs.Add(_dvGroupMoveDown);
            _designerVerbs.Add(_dvGroupMoveToBottom);
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                // Enabled states are only updated while the control is parented and not disposing.
                // Otherwise the verbs keep their previous states.
                if (DesignedControl != null && !DesignedControl.Disposing && DesignedControl.Parent != null)
                {
                    int index = DesignedControl.Parent.Controls.IndexOf(DesignedControl);
                    // For example, with three sibling groups, the one at index 2 is topmost, so
                    // Move to Top and Move Up are disabled. The one at index 0 has Move Down and
                    // Move to Bottom disabled.
                    _dvGroupMoveToTop.Enabled  = index != DesignedControl.Parent.Controls.Count - 1;
                    _dvGroupMoveDown.Enabled   = index > 0;
                    _dvGroupMoveUp.Enabled     = index < DesignedControl.Parent.Controls.Count - 1;
                    _dvGroupMoveToBottom.Enabled = index != 0;
                }
                return _designerVerbs;
            }
        }

        private void GroupMoveToTop(object sender, EventArgs e)
        {
            // Setting the highest index makes this group dock first, so it appears above its
            // siblings.
            DesignedControl.Parent.Controls.SetChildIndex(DesignedControl, DesignedControl.Parent.Controls.Count - 1);
        }

        private void GroupMoveUp(object sender, EventArgs e)
        {
            // One index higher docks this group one step earlier, which moves it up one place.
            DesignedControl.Parent.Controls.SetChildIndex(DesignedControl, DesignedControl.Parent.Controls.IndexOf(DesignedControl) + 1);
        }

        private void GroupMoveDown(object sender, EventArgs e)
        {
            DesignedControl.Parent.Controls.SetChildIndex(DesignedControl, DesignedControl.Parent.Controls.IndexOf(DesignedControl) - 1);
        }

        private void GroupMoveToBottom(object sender, EventArgs e)
        {
            DesignedControl.Parent.Controls.SetChildIndex(DesignedControl, 0);
        }

        /// <summary>
        /// Casts the designer's Control. This assumes the designer is only attached to
        /// QualaLinTaskPaneGroupControl, as the control's Designer attribute arranges.
        /// </summary>
        private QualaLinTaskPaneGroupControl DesignedControl { get { return (QualaLinTaskPaneGroupControl)Control; } }

        protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
        {
            // The property dictionary is passed through QualaLinSupport.FilterGeneralProperties
            // before the base filtering.
            base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
        }

        protected override void OnPaintAdornments(PaintEventArgs pe)
        {
            base.OnPaintAdornments(pe);
            // Drawn as an adornment, so the outline appears only in the designer and not in the
            // running form.
            if (DesignedControl.IsDesignTimeBoundaryLineVisible)
                DrawBorder(pe.Graphics);
        }

        private void DrawBorder(Graphics aGraphics)
        {
            using (Pen pen = new Pen(AppController.Appearance.Colors.ControlTextDisabled))
            {
                pen.DashStyle = DashStyle.Dash;
                // Outlines the child area: the client rectangle inset by the effective left and
                // top offsets and by the Right and Bottom edges.
                Rectangle borderRectangle = DesignedControl.ClientRectangle;
                borderRectangle.X += DesignedControl.DockAndCaptionPadding.EffectiveLeft;
                // The extra 1 is needed because DrawRectangle covers width + 1 pixels. For
                // example, a width of 200 with defaults gives X = 10 and a width of 200 - (10 + 4
                // + 1) = 185.
                borderRectangle.Width -= DesignedControl.DockAndCaptionPadding.EffectiveLeft + DesignedControl.DockAndCaptionPadding.Right + 1;
                borderRectangle.Y += DesignedControl.DockAndCaptionPadding.EffectiveTop;
                // For example, a height of 100 with the caption only gives Y = 26 and a height of
                // 100 - (26 + 0 + 1) = 73.
                borderRectangle.Height -= DesignedControl.DockAndCaptionPadding.EffectiveTop + DesignedControl.DockAndCaptionPadding.Bottom + 1;
                aGraphics.DrawRectangle(pen, borderRectangle);
            }
        }
    }
}
