// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors panel, button, list box, message box), written from the project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	/// <summary>A panel (a Panel) that paints its appearance's back colours and a border.</summary>
	public class PanelControl : Panel, ISupportInitialize
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly UserLookAndFeel _lookAndFeel;
		private BorderStyles _borderStyle = BorderStyles.Default;

		/// <summary>Creates the panel.</summary>
		public PanelControl()
		{
			_lookAndFeel = new UserLookAndFeel(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
			_appearance.Changed += delegate
			{
				Color foreColor = _appearance.GetForeColor(Color.Empty);
				if (!foreColor.IsEmpty) ForeColor = foreColor;
				Invalidate();
			};
		}

		/// <summary>Colours of the panel.</summary>
		public virtual AppearanceObject Appearance { get { return _appearance; } }
		/// <summary>Paint style settings.</summary>
		public virtual UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }

		/// <summary>Border of the panel; Default uses <see cref="DefaultBorderStyle"/>.</summary>
		public new BorderStyles BorderStyle
		{
			get { return _borderStyle; }
			set { _borderStyle = value; Invalidate(); }
		}

		/// <summary>The border used when BorderStyle is Default.</summary>
		protected virtual BorderStyles DefaultBorderStyle { get { return BorderStyles.Simple; } }

		/// <summary>Fills the background with the appearance's colours.</summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			if (_appearance.Options.UseBackColor) _appearance.FillBackground(e.Graphics, ClientRectangle, BackColor);
		}

		/// <summary>Draws the border.</summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			BorderStyles border = _borderStyle == BorderStyles.Default ? DefaultBorderStyle : _borderStyle;
			if (border == BorderStyles.NoBorder) return;
			Color color = _appearance.Options.UseBorderColor && !_appearance.BorderColor.IsEmpty ? _appearance.BorderColor : SystemColors.ControlDark;
			using (Pen pen = new Pen(color))
				e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { Invalidate(); }
	}

	/// <summary>A button (a Button) styled by its appearance, with tool tips.</summary>
	public class SimpleButton : Button
	{
		private static readonly ToolTip _toolTips = new ToolTip();
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly UserLookAndFeel _lookAndFeel;
		private HorzAlignment _imageAlignment;
		private string _toolTip;
		private SuperToolTip _superTip;

		/// <summary>Creates the button.</summary>
		public SimpleButton()
		{
			_lookAndFeel = new UserLookAndFeel(this);
			_appearance.Changed += delegate { ApplyAppearance(); };
		}

		/// <summary>Colours, font and text alignment.</summary>
		public AppearanceObject Appearance { get { return _appearance; } }
		/// <summary>Paint style settings.</summary>
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }

		/// <summary>Side of the image.</summary>
		public HorzAlignment ImageAlignment
		{
			get { return _imageAlignment; }
			set
			{
				_imageAlignment = value;
				ImageAlign = value == HorzAlignment.Near ? ContentAlignment.MiddleLeft : value == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleRight;
				TextImageRelation = value == HorzAlignment.Near ? TextImageRelation.ImageBeforeText : value == HorzAlignment.Center ? TextImageRelation.Overlay : TextImageRelation.TextBeforeImage;
			}
		}

		/// <summary>Tool tip text.</summary>
		public string ToolTip
		{
			get { return _toolTip; }
			set { _toolTip = value; _toolTips.SetToolTip(this, value); }
		}

		/// <summary>A tool tip of several lines (shown as plain text).</summary>
		public SuperToolTip SuperTip
		{
			get { return _superTip; }
			set { _superTip = value; _toolTips.SetToolTip(this, value == null ? _toolTip : value.ToText()); }
		}

		/// <summary>Icon of the tool tip.</summary>
		public ToolTipIconType ToolTipIconType { get; set; }

		private void ApplyAppearance()
		{
			_appearance.ApplyTo(this);
			if (!_appearance.Options.UseTextOptions) return;
			HorzAlignment alignment = _appearance.TextOptions.HAlignment;
			TextAlign = alignment == HorzAlignment.Near ? ContentAlignment.MiddleLeft : alignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
		}
	}

	/// <summary>Base of the list boxes (a ListBox).</summary>
	public class BaseListBoxControl : ListBox
	{
		private readonly AppearanceObject _appearance = new AppearanceObject();
		private readonly UserLookAndFeel _lookAndFeel;

		/// <summary>Creates the list box.</summary>
		public BaseListBoxControl()
		{
			_lookAndFeel = new UserLookAndFeel(this);
			_appearance.Changed += delegate { _appearance.ApplyTo(this); };
		}

		/// <summary>Colours and font.</summary>
		public AppearanceObject Appearance { get { return _appearance; } }
		/// <summary>Paint style settings.</summary>
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }

		/// <summary>Border of the list.</summary>
		public new BorderStyles BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
			set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}
	}

	/// <summary>A list box.</summary>
	public class ListBoxControl : BaseListBoxControl
	{
	}

	/// <summary>Message boxes.</summary>
	public static class XtraMessageBox
	{
		/// <summary>Shows a message box owned by <paramref name="aOwner"/>.</summary>
		public static DialogResult Show(UserLookAndFeel aLookAndFeel, IWin32Window aOwner, string aText, string aCaption, MessageBoxButtons aButtons, MessageBoxIcon aIcon, MessageBoxDefaultButton aDefaultButton)
		{
			return aOwner == null ? MessageBox.Show(aText, aCaption, aButtons, aIcon, aDefaultButton) : MessageBox.Show(aOwner, aText, aCaption, aButtons, aIcon, aDefaultButton);
		}
	}

	/// <summary>The record navigator a grid can show (the stand-in's grid shows none).</summary>
	public class ControlNavigator
	{
		/// <summary>Name of the navigator.</summary>
		public string Name { get; set; }
	}
}
