/*
 * LinkLabel that always takes its text color, and its background unless made transparent, from
 * AppController.Appearance. It never auto-sizes and keeps a minimum size of 10 by 14 pixels.
 * BackColor and ForeColor are hidden from the designer and not serialized, and the designer class
 * filters the property list through QualaLinSupport.
 */
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Summary description for QualaLinHyperLinkEdit.
	/// </summary>
	[ToolboxBitmap(typeof(QualaLinLabel), "QualaLinCoreControls.Images.QualaLinHyperLinkEdit.bmp"), Designer(typeof(QualaLinHyperLinkEditDesigner))]
	public class QualaLinHyperLinkEdit: LinkLabel
	{
		private const int MINIMUM_LABEL_HEIGHT_PIXELS = 14;
		private const int MINIMUM_LABEL_WIDTH_PIXELS = 10;

		bool _isTransparentBackColor;
		public QualaLinHyperLinkEdit()
		{
			AutoSize = false;
			MinimumSize = new Size(MINIMUM_LABEL_WIDTH_PIXELS, MINIMUM_LABEL_HEIGHT_PIXELS);
			// With mnemonics off, an ampersand in the text is shown as-is instead of underlining
			// the next character.
			UseMnemonic = false;
			SetLabelForeColor();
			SetLabelBackColor();
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
				set
			{
				base.BackColor = value;
			}
		}
		[Category("QualaLin"), Description("Instructs the HyperLinkEdit control to use a transparent BackColor."), DefaultValue(false)]
		public bool IsTransparentBackColor
		{
			get { return _isTransparentBackColor; }
			set
			{
				_isTransparentBackColor = value;
				SetLabelBackColor();
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			// The assigned value is ignored; any write just reapplies the application's control
			// text colour.
			set
			{
				SetLabelForeColor();
			}
		}
		[DefaultValue(false)]
		public override bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			// The assigned value is ignored: AutoSize stays false and the height resets to 14
			// pixels, even when true is passed.
			set
			{
				base.AutoSize = false;
				Height = MINIMUM_LABEL_HEIGHT_PIXELS;
			}
		}
		private void SetLabelForeColor()
		{
			base.ForeColor = AppController.Appearance.Colors.ControlText;
		}
		private void SetLabelBackColor()
		{
			// Transparent wins over the application background whenever the flag is set.
			base.BackColor = _isTransparentBackColor ? Color.Transparent : AppController.Appearance.Colors.ApplicationBackGround;
		}
	}
	/// <summary>
	/// Summary description for QualaLinHyperLinkEditDesigner.
	/// </summary>
	public class QualaLinHyperLinkEditDesigner : ControlDesigner
	{
		/// <summary>
		/// General properties are filtered out of the designer grid before the base designer
		/// processes the list.
		/// </summary>
		protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
		{
			base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
		}
	}
} 
