// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.CheckEdit and ProgressBarControl), written from the project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// A check editor: a CheckBox, or a RadioButton when CheckStyle is Radio. The value is true, false or null
	/// (indeterminate). Radio editors with the same RadioGroupIndex in one container are checked exclusively.
	/// </summary>
	public class CheckEdit : BaseEdit
	{
		private CheckState _shownState = CheckState.Unchecked;

		/// <summary>Raised when Checked changed.</summary>
		public event EventHandler CheckedChanged;
		/// <summary>Raised when CheckState changed.</summary>
		public event EventHandler CheckStateChanged;

		/// <summary>Creates the editor.</summary>
		public CheckEdit()
		{
			ChangeEditValue(false, true);
		}

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "CheckEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

		/// <summary>The caption.</summary>
		public override string Text
		{
			get { return Properties == null ? base.Text : Properties.Caption; }
			set { if (Properties == null) base.Text = value; else Properties.Caption = value; }
		}

		/// <summary>Whether the editor is checked.</summary>
		[Bindable(true)]
		public bool Checked
		{
			get { return CheckState == CheckState.Checked; }
			set { EditValue = value; }
		}

		/// <summary>Checked, unchecked or indeterminate (null value).</summary>
		public CheckState CheckState
		{
			get { return EditValue == null ? CheckState.Indeterminate : Convert.ToBoolean(EditValue) ? CheckState.Checked : CheckState.Unchecked; }
			set { EditValue = value == CheckState.Indeterminate ? null : (object)(value == CheckState.Checked); }
		}

		internal ButtonBase Button { get { return (ButtonBase)Inner; } }

		internal override Control CreateInner() { return NewButton(false); }

		private ButtonBase NewButton(bool aRadio)
		{
			ButtonBase button = aRadio ? (ButtonBase)new RadioButton { AutoCheck = false } : new CheckBox { AutoCheck = false, ThreeState = false };
			button.Click += delegate
			{
				if (Properties.ReadOnly) return;
				EditValue = aRadio ? true : !Checked;
			};
			return button;
		}

		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			bool radio = Properties.CheckStyle == CheckStyles.Radio;
			if (radio != Inner is RadioButton) SetInner(NewButton(radio));
			Button.Text = Properties.Caption;
			bool far = Properties.GlyphAlignment == HorzAlignment.Far;
			ContentAlignment glyph = far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
			if (Inner is CheckBox) ((CheckBox)Inner).CheckAlign = glyph; else ((RadioButton)Inner).CheckAlign = glyph;
			Button.TextAlign = far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
		}

		internal override void ShowValue()
		{
			CheckBox checkBox = Inner as CheckBox;
			if (checkBox != null)
			{
				checkBox.ThreeState = EditValue == null;
				checkBox.CheckState = CheckState;
			}
			else ((RadioButton)Inner).Checked = Checked;
		}

		internal override void OnEditValueChanged()
		{
			CheckState state = CheckState;
			if (state == _shownState) return;
			bool checkedChanged = (state == CheckState.Checked) != (_shownState == CheckState.Checked);
			_shownState = state;
			if (state == CheckState.Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
				foreach (Control sibling in Parent.Controls)
				{
					CheckEdit other = sibling as CheckEdit;
					if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex && other.Checked) other.Checked = false;
				}
			if (checkedChanged && CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
			if (CheckStateChanged != null) CheckStateChanged(this, EventArgs.Empty);
			Properties.RaiseCheckStateChanged(this);
		}
	}

	/// <summary>A progress bar (a ProgressBar) whose value is the position, 0 to 100.</summary>
	public class ProgressBarControl : BaseEdit
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ProgressBarControl"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }

		/// <summary>Position of the bar.</summary>
		public int Position
		{
			get { return EditValue == null ? 0 : Convert.ToInt32(EditValue); }
			set { EditValue = value; }
		}

		internal override Control CreateInner() { return new ProgressBar(); }

		internal override void ShowValue()
		{
			ProgressBar bar = (ProgressBar)Inner;
			bar.Style = Properties.ProgressViewStyle == ProgressViewStyle.Solid ? ProgressBarStyle.Continuous : ProgressBarStyle.Blocks;
			bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
		}
	}
}
