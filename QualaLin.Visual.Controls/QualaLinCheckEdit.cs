using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.ComponentModel;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;

namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// The QualaLin check box control
    /// </summary>
    [Designer(typeof(QualaLinCheckEditControlDesigner))]
    [ToolboxItem(true)]
    public class QualaLinCheckEdit : CheckEdit, ISupportInitialize
    {      
        /// <summary>
        /// Pixels added to the measured caption width to leave room for the check glyph.
        /// </summary>
        private static readonly int NEAR_ALIGNED_TEXT_OFFSET = 20;

        private Graphics _graphics;
        private static readonly Size _noSize = new Size();

        /// <summary>
        /// Registering in the static constructor makes the "QualaLinCheckEdit" editor known to the
        /// editor library before any instance or repository item is created.
        /// </summary>
        static QualaLinCheckEdit()
        {
            RepositoryItemQualaLinCheckEdit.RegisterEdit();
        }

        /// <summary>
        /// The QualaLin CheckBox constructor that applies the fonts, the colors to be used by the control.
        /// </summary>
        public QualaLinCheckEdit()
        {
            // Creating the Graphics from Handle forces the window handle to exist during
            // construction; the measuring in CalculateMinimumSize depends on this context.
            _graphics = System.Drawing.Graphics.FromHwnd(this.Handle);
           
            QualaLinSupport.ApplyAppearanceSettings(this);

            QualaLinSupport.ApplyQualaLinSkinnedLookAndFeel(this.LookAndFeel);

            this.BorderStyle = BorderStyles.NoBorder;

            this.Margin = new Padding(0, 3, 3, 3);
        }

        /// <summary>
        /// The Text to be displayed along with the control
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                // Each caption change re-runs the design-time width calculation.
                this.CalculateMinimumSize();
            }
        }

        internal void CalculateMinimumSize()
        {
            // Sizing applies only in the designer and is skipped while Properties has not yet been
            // created by the base constructor.
            if (this.DesignMode && (this.Properties != null))
            {
                // A minimum width is set only when the glyph is on the far side, so that the
                // caption measured from the left edge is never clipped; other alignments reset it
                // to an empty size.
                this.MinimumSize = this.Properties.GlyphAlignment == DevExpress.Utils.HorzAlignment.Far ?
                    new System.Drawing.Size(MeasureStringWidthInPixels(_graphics, this.Text, this.Font) + NEAR_ALIGNED_TEXT_OFFSET, this.MinimumSize.Height) :
                    _noSize; 
            }
        }

        /// <summary>
        /// Measures through character ranges rather than MeasureString, giving the bounds of the
        /// drawn glyphs only. For a caption ending at 57.3 px this returns 58: the right edge plus
        /// one, truncated.
        /// </summary>
        private int MeasureStringWidthInPixels(Graphics aGraphics, string aText, Font aFont)
        {
            StringFormat theStringFormat = new StringFormat();
            // A fixed 1000 x 1000 layout box; a longer caption wraps in it and the width measured
            // is the wrapped width.
            RectangleF theRectangleF = new RectangleF(0.0f, 0.0f, 1000.0f, 1000.0f);
            // An empty caption gives a zero-length range.
            CharacterRange[] theCharacterRanges = { new CharacterRange(0, aText.Length) };
            Region[] theRegions = new Region[1];

            theStringFormat.SetMeasurableCharacterRanges(theCharacterRanges);
            theRegions = aGraphics.MeasureCharacterRanges(aText, aFont, theRectangleF, theStringFormat);
            theRectangleF = theRegions.Length > 0 ? theRegions[0].GetBounds(aGraphics) : RectangleF.Empty;

            return (int)(theRectangleF.Right + 1.0f);
        }

        /// <summary>
        /// Allows you to refer all the members of <b>RepositoryItemQualaLinCheckEdit</b> class, like <b>BeginInit()</b> , <b>EndInit()</b> 
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemQualaLinCheckEdit Properties
        {
            get
            {
                return (RepositoryItemQualaLinCheckEdit)base.Properties;
            }
        }

        public override string EditorTypeName
        {
            get
            {
                return "QualaLinCheckEdit";
            }
        }

        #region ISupportInitialize Members

        public void BeginInit()
        {
        }

        /// <summary>
        /// Recalculates once the designer has applied every serialized property, since the font or
        /// glyph alignment may have been set after the text.
        /// </summary>
        public void EndInit()
        {
            this.CalculateMinimumSize();
        }

        #endregion
    }

    #region RepositoryItemQualaLinCheckEdit

    /// <summary>
    /// The QualaLinCheckEditViewInfo class that defines the information used to draw the QualaLin check box control.
    /// </summary>
    public class QualaLinCheckEditViewInfo : CheckEditViewInfo
    {
        public QualaLinCheckEditViewInfo(DevExpress.XtraEditors.Repository.RepositoryItem item) : base(item)
        {
        }
    }

    /// <summary>
    /// The RepositoryItemQualaLinCheckEdit class that defines the repository item for the QualaLinCheckEdit control.
    /// </summary>
    /// <remarks>
    /// The RepositoryItemQualaLinCheckEdit serves as a bridge between the QualaLin infrastructure ensuring that the control appear properly. 
    /// </remarks>
    [UserRepositoryItem("RegisterEdit")]
    [Designer(typeof(RepositoryItemQualaLinDesigner))]
    public class RepositoryItemQualaLinCheckEdit : DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit
    {
        static RepositoryItemQualaLinCheckEdit()
        {
            RegisterEdit();
        }

        /// <summary>
        /// The QualaLin CheckEdit repository constructor that applies the fonts, the colors to be used by the control.
        /// </summary>
        public RepositoryItemQualaLinCheckEdit()
        {
            QualaLinSupport.ApplyAppearanceSettings(this);

            QualaLinSupport.ApplyQualaLinSkinnedLookAndFeel(this.LookAndFeel);
        }

        /// <summary>
        /// The <see cref="QualaLinCheckEdit"/> editor registration implementation.
        /// </summary>
        public static void RegisterEdit()
        {
            // This name must match EditorTypeName in both the control and the repository item so
            // that the library pairs them.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("QualaLinCheckEdit", typeof(QualaLinCheckEdit), typeof(RepositoryItemQualaLinCheckEdit), typeof(QualaLinCheckEditViewInfo), new DevExpress.XtraEditors.Drawing.CheckEditPainter(), true));
        }

        public override string EditorTypeName
        {
            get
            {
                return "QualaLinCheckEdit";
            }
        }

        /// <summary>
        /// Appearance is reapplied after each properties change so that the house read-only styling
        /// is not overwritten.
        /// </summary>
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            QualaLinSupport.ApplyAppearanceSettingsForReadOnlyHack(this);
        }
    }

    #endregion

}
