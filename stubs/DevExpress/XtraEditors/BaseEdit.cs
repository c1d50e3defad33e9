// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors editors), written from the project's callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// Base of the editors: a host control around a plain WinForms control (the inner control) that shows and edits
	/// <see cref="EditValue"/>. Settings and the EditValueChanging/EditValueChanged events live in <see cref="Properties"/>.
	/// </summary>
	public class BaseEdit : Control, ISupportInitialize
	{
		private static readonly ToolTip _toolTips = new ToolTip();
		private RepositoryItem _properties;
		private Control _inner;
		private object _editValue;
		private string _toolTip;
		private int _updating;

		/// <summary>Creates the editor, its settings (of the kind registered for <see cref="EditorTypeName"/>) and its inner control.</summary>
		public BaseEdit()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Selectable, false);
			EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
			AttachProperties((RepositoryItem)Activator.CreateInstance(info != null ? info.RepositoryType : typeof(RepositoryItemTextEdit)));
			SetInner(CreateInner());
			Size = new Size(100, _inner.PreferredSize.Height);
			RefreshFromProperties();
		}

		/// <summary>Name of this editor kind, as registered in <see cref="EditorRegistrationInfo"/>.</summary>
		[Browsable(false)]
		public virtual string EditorTypeName { get { return "TextEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItem Properties { get { return _properties; } }

		/// <summary>Paint style settings.</summary>
		public UserLookAndFeel LookAndFeel { get { return _properties.LookAndFeel; } }

		/// <summary>Border of the editor.</summary>
		public BorderStyles BorderStyle { get { return _properties.BorderStyle; } set { _properties.BorderStyle = value; } }

		/// <summary>Whether Tab moves into the editor.</summary>
		public new bool TabStop
		{
			get { return _inner.TabStop; }
			set { _inner.TabStop = value; }
		}

		/// <summary>Tool tip text.</summary>
		public string ToolTip
		{
			get { return _toolTip; }
			set { _toolTip = value; _toolTips.SetToolTip(_inner, value); }
		}

		/// <summary>The edited value.</summary>
		[Bindable(true)]
		public virtual object EditValue
		{
			get { return _editValue; }
			set { ChangeEditValue(value, true); }
		}

		/// <summary>Raised after <see cref="EditValue"/> changed.</summary>
		public event EventHandler EditValueChanged
		{
			add { _properties.EditValueChanged += value; }
			remove { _properties.EditValueChanged -= value; }
		}

		/// <summary>Raised before <see cref="EditValue"/> changes; the new value can be replaced or the change cancelled.</summary>
		public event ChangingEventHandler EditValueChanging
		{
			add { _properties.EditValueChanging += value; }
			remove { _properties.EditValueChanging -= value; }
		}

		/// <summary>The plain WinForms control that shows the value.</summary>
		internal Control Inner { get { return _inner; } }

		/// <summary>Whether the inner control is being updated from the value (its change events are then ignored).</summary>
		internal bool IsUpdating { get { return _updating > 0; } }

		/// <summary>Uses <paramref name="aProperties"/> as this editor's settings.</summary>
		internal void AttachProperties(RepositoryItem aProperties)
		{
			if (_properties != null) _properties.Changed -= Properties_Changed;
			_properties = aProperties;
			_properties.Changed += Properties_Changed;
			if (_inner != null) RefreshFromProperties();
		}

		private void Properties_Changed(object aSender, EventArgs aEventArgs) { RefreshFromProperties(); }

		/// <summary>Makes <paramref name="aInner"/> the inner control, in place of the current one.</summary>
		internal void SetInner(Control aInner)
		{
			if (_inner != null)
			{
				Controls.Remove(_inner);
				_inner.Dispose();
			}
			_inner = aInner;
			_inner.Dock = DockStyle.Fill;
			_inner.GotFocus += delegate { ApplyAppearance(); };
			_inner.LostFocus += delegate { ApplyAppearance(); UpdateInner(); };
			_inner.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
			_inner.KeyDown += delegate(object aSender, KeyEventArgs aEventArgs) { OnKeyDown(aEventArgs); };
			_inner.Click += delegate { OnClick(EventArgs.Empty); };
			_inner.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
			if (_toolTip != null) _toolTips.SetToolTip(_inner, _toolTip);
			Controls.Add(_inner);
			_inner.BringToFront();
		}

		/// <summary>Creates the inner control.</summary>
		internal virtual Control CreateInner() { return new TextBox(); }

		/// <summary>Shows the current value in the inner control.</summary>
		internal virtual void ShowValue() { _inner.Text = _properties.GetDisplayText(_editValue); }

		/// <summary>Applies the settings to the inner control.</summary>
		internal virtual void ApplyProperties()
		{
			_inner.Enabled = _properties.Enabled;
			TextBoxBase textBox = _inner as TextBoxBase;
			if (textBox != null)
			{
				textBox.ReadOnly = _properties.ReadOnly;
				textBox.BorderStyle = _properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None :
					_properties.BorderStyle == BorderStyles.Style3D || _properties.BorderStyle == BorderStyles.Default ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		/// <summary>Re-applies the settings, appearance and value.</summary>
		internal void RefreshFromProperties()
		{
			if (_inner == null) return;
			_updating++;
			try
			{
				ApplyProperties();
				ApplyAppearance();
				ShowValue();
			}
			finally { _updating--; }
		}

		/// <summary>Applies the appearance for the current state (normal, focused, disabled/read-only).</summary>
		internal void ApplyAppearance()
		{
			_properties.Appearance.ApplyTo(_inner);
			if (!Enabled || !_properties.Enabled || _properties.ReadOnly) _properties.AppearanceDisabled.ApplyTo(_inner);
			else if (_inner.Focused) _properties.AppearanceFocused.ApplyTo(_inner);
			Color backColor = _properties.Appearance.GetBackColor(Color.Empty);
			if (!backColor.IsEmpty) base.BackColor = backColor;
		}

		/// <summary>
		/// Changes the value: raises EditValueChanging (which may replace or refuse it) and then EditValueChanged.
		/// Returns false when the change was refused.
		/// </summary>
		internal bool ChangeEditValue(object aValue, bool aShowValue)
		{
			if (aValue is DBNull) aValue = null;
			if (Equals(_editValue, aValue)) return true;
			ChangingEventArgs changing = new ChangingEventArgs(aValue);
			_properties.RaiseEditValueChanging(this, changing);
			if (changing.Cancel)
			{
				UpdateInner();
				return false;
			}
			_editValue = changing.NewValue is DBNull ? null : changing.NewValue;
			if (aShowValue || !Equals(changing.NewValue, aValue)) UpdateInner();
			OnEditValueChanged();
			_properties.RaiseEditValueChanged(this);
			return true;
		}

		/// <summary>Called after the value changed, before EditValueChanged is raised.</summary>
		internal virtual void OnEditValueChanged() { }

		/// <summary>Shows the value without reacting to the inner control's change events.</summary>
		internal void UpdateInner()
		{
			_updating++;
			try { ShowValue(); }
			finally { _updating--; }
		}

		/// <summary>Re-shows the value (and display text) before repainting.</summary>
		public override void Refresh()
		{
			UpdateInner();
			base.Refresh();
		}

		/// <summary>Passes the focus on to the inner control.</summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			_inner.Focus();
		}

		/// <summary>Re-applies the appearance when enabled or disabled.</summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			ApplyAppearance();
		}

		/// <summary>Lays the inner control out at its own height when the editor sizes itself.</summary>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			_inner.Font = Font;
		}

		void ISupportInitialize.BeginInit() { ((ISupportInitialize)_properties).BeginInit(); }

		void ISupportInitialize.EndInit() { ((ISupportInitialize)_properties).EndInit(); }

		/// <summary>Stops listening to the settings.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && _properties != null) _properties.Changed -= Properties_Changed;
			base.Dispose(disposing);
		}
	}

	/// <summary>A text editor (a TextBox). Typing sets <see cref="BaseEdit.EditValue"/> to the text.</summary>
	public class TextEdit : BaseEdit
	{
		/// <summary>Creates the editor.</summary>
		public TextEdit()
		{
			if (TextBox != null) TextBox.TextChanged += delegate
			{
				if (!IsUpdating) ChangeEditValue(ParseText(TextBox.Text), false);
			};
		}

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "TextEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

		/// <summary>The text shown; setting it sets the value.</summary>
		public override string Text
		{
			get { return Inner == null ? base.Text : Inner.Text; }
			set { if (Inner == null) base.Text = value; else EditValue = value; }
		}

		/// <summary>The inner text box, or null when the editor uses another inner control.</summary>
		internal TextBoxBase TextBox { get { return Inner as TextBoxBase; } }

		/// <summary>Selects all text.</summary>
		public virtual void SelectAll() { if (TextBox != null) TextBox.SelectAll(); }

		/// <summary>The value for the typed text.</summary>
		internal virtual object ParseText(string aText)
		{
			DateTime date;
			decimal number;
			if (Properties.Mask.MaskType == Mask.MaskType.DateTime && DateTime.TryParse(aText, out date)) return date;
			if (Properties.Mask.MaskType == Mask.MaskType.Numeric && decimal.TryParse(aText, out number)) return number;
			return aText;
		}

		internal override void ShowValue()
		{
			if (TextBox == null) { base.ShowValue(); return; }
			object value = EditValue;
			TextBox.Text = TextBox.Focused || !(value is IFormattable) ? Convert.ToString(value) : Properties.GetDisplayText(value);
		}

		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			TextBox textBox = Inner as TextBox;
			if (textBox == null) return;
			textBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
			textBox.PasswordChar = Properties.PasswordChar;
			HorizontalAlignment alignment = Properties.Appearance.TextOptions.ToHorizontalAlignment(textBox.TextAlign);
			if (textBox.TextAlign != alignment) textBox.TextAlign = alignment;
		}
	}

	/// <summary>A multi-line text editor.</summary>
	public class MemoEdit : TextEdit
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "MemoEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

		internal override Control CreateInner()
		{
			TextBox box = new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical };
			// Mono puts a multi-line text box back to an earlier height when its handle is made or its font changes: fill the editor again.
			box.SizeChanged += delegate { if (box.Height != ClientSize.Height) PerformLayout(); };
			return box;
		}

		/// <summary>Pastes the clipboard text at the caret.</summary>
		public void Paste() { TextBox.Paste(); }
	}

	/// <summary>A text editor with buttons.</summary>
	public class ButtonEdit : TextEdit
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ButtonEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
	}
}
