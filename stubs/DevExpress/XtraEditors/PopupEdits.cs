// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors popup editors), written from the project's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>How a popup was closed.</summary>
	public enum PopupCloseMode { Normal, Cancel, Immediate, ButtonClick, CloseUpKey }

	/// <summary>An editor with a dropdown. Editors whose dropdown is a popup window get a dropdown button beside the text.</summary>
	public class PopupBaseEdit : ButtonEdit
	{
		private PopupBaseForm _popupForm;
		private bool _isPopupOpen;

		/// <summary>Raised after the popup window opened.</summary>
		public event EventHandler Popup;
		/// <summary>Raised after the popup window closed.</summary>
		public event CloseUpEventHandler CloseUp;

		/// <summary>Creates the editor.</summary>
		public PopupBaseEdit()
		{
			if (!UsesPopupForm) return;
			Button dropDown = new Button { Text = "\u25BC", Width = 18, Dock = DockStyle.Right, TabStop = false, FlatStyle = FlatStyle.Flat };
			dropDown.Click += delegate
			{
				if (_isPopupOpen) DoClosePopup(PopupCloseMode.ButtonClick);
				else DoShowPopup();
			};
			Controls.Add(dropDown);
		}

		/// <summary>Whether the dropdown is a <see cref="PopupBaseForm"/> (else the inner control drops down itself).</summary>
		internal virtual bool UsesPopupForm { get { return false; } }

		/// <summary>The popup window, once opened.</summary>
		internal PopupBaseForm PopupForm { get { return _popupForm; } }

		/// <summary>Creates the popup window.</summary>
		internal virtual PopupBaseForm CreatePopupForm() { return new PopupBaseForm(); }

		/// <summary>Takes the value from the popup window when it closes.</summary>
		internal virtual void AcceptPopupValue() { }

		/// <summary>Opens the popup window below the editor.</summary>
		protected virtual void DoShowPopup()
		{
			if (!UsesPopupForm || _isPopupOpen) return;
			if (_popupForm == null)
			{
				_popupForm = CreatePopupForm();
				_popupForm.Deactivate += delegate { if (_isPopupOpen) DoClosePopup(PopupCloseMode.Normal); };
				_popupForm.KeyDown += delegate(object aSender, KeyEventArgs aEventArgs) { if (aEventArgs.KeyCode == Keys.Escape) DoClosePopup(PopupCloseMode.Cancel); };
			}
			_popupForm.Location = PointToScreen(new Point(0, Height));
			_isPopupOpen = true;
			Form owner = FindForm();
			if (owner != null && owner != _popupForm.Owner) _popupForm.Owner = owner;
			_popupForm.Show();
			if (Popup != null) Popup(this, EventArgs.Empty);
		}

		/// <summary>Closes the popup window and raises CloseUp.</summary>
		protected virtual void DoClosePopup(PopupCloseMode closeMode)
		{
			if (!_isPopupOpen) return;
			_isPopupOpen = false;
			_popupForm.Hide();
			if (closeMode != PopupCloseMode.Cancel) AcceptPopupValue();
			if (CloseUp != null) CloseUp(this, new CloseUpEventArgs());
			UpdateInner();
		}

		/// <summary>Closes the popup window with the editor.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && _popupForm != null) _popupForm.Dispose();
			base.Dispose(disposing);
		}
	}

	/// <summary>An editor that shows a <see cref="PopupContainerControl"/> in its popup; its text comes from QueryDisplayText.</summary>
	public class PopupContainerEdit : PopupBaseEdit
	{
		private int _updateCount;

		/// <summary>Raised to ask for the text to show.</summary>
		public event QueryDisplayTextEventHandler QueryDisplayText;

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "PopupContainerEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

		internal override bool UsesPopupForm { get { return true; } }

		internal override Control CreateInner() { return new TextBox { ReadOnly = true }; }

		internal override PopupBaseForm CreatePopupForm()
		{
			PopupBaseForm form = new PopupBaseForm();
			PopupContainerControl popupControl = Properties.PopupControl;
			if (popupControl != null)
			{
				form.ClientSize = new Size(Math.Max(popupControl.Width, Width), popupControl.Height);
				popupControl.Dock = DockStyle.Fill;
				form.Controls.Add(popupControl);
				popupControl.Visible = true;
			}
			return form;
		}

		/// <summary>Stops refreshing the text until <see cref="EndUpdate"/>.</summary>
		public void BeginUpdate() { _updateCount++; }

		/// <summary>Refreshes the text after <see cref="BeginUpdate"/>.</summary>
		public void EndUpdate()
		{
			if (_updateCount > 0) _updateCount--;
			if (_updateCount == 0) UpdateInner();
		}

		internal override void ShowValue()
		{
			if (_updateCount > 0) return;
			QueryDisplayTextEventArgs args = new QueryDisplayTextEventArgs(Properties.GetDisplayText(EditValue));
			if (QueryDisplayText != null) QueryDisplayText(this, args);
			Inner.Text = args.DisplayText;
		}

		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			((TextBox)Inner).ReadOnly = true;
		}
	}

	/// <summary>The panel shown in the popup of a <see cref="PopupContainerEdit"/>.</summary>
	public class PopupContainerControl : PanelControl
	{
		/// <summary>Creates the panel (hidden until it is shown in a popup).</summary>
		public PopupContainerControl() { Visible = false; }
	}

	/// <summary>A combo box editor: the value is the picked item or the typed text.</summary>
	public class ComboBoxEdit : PopupBaseEdit
	{
		private int _shownIndex = -1;

		/// <summary>Raised when another item was picked.</summary>
		public event EventHandler SelectedIndexChanged;

		/// <summary>Creates the editor.</summary>
		public ComboBoxEdit()
		{
			ComboBox.SelectedIndexChanged += delegate
			{
				if (IsUpdating || ComboBox.SelectedIndex < 0) return;
				ChangeEditValue(Properties.Items[ComboBox.SelectedIndex], false);
				ShowSelectedIndex();
			};
			ComboBox.TextChanged += delegate
			{
				if (!IsUpdating && ComboBox.DropDownStyle == ComboBoxStyle.DropDown && ComboBox.SelectedIndex < 0) ChangeEditValue(ComboBox.Text, false);
			};
		}

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ComboBoxEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

		/// <summary>Position of the value in the items, -1 when it is none of them.</summary>
		[Browsable(false)]
		public int SelectedIndex
		{
			get { return Properties.Items.IndexOf(EditValue); }
			set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
		}

		internal ComboBox ComboBox { get { return (ComboBox)Inner; } }

		internal override Control CreateInner() { return new ComboBox(); }

		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			ComboBox.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			ComboBox.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
			ComboBox.Enabled = Properties.Enabled && !Properties.ReadOnly;
			ComboBox.Items.Clear();
			foreach (object item in Properties.Items) ComboBox.Items.Add(item ?? string.Empty);
		}

		internal override void ShowValue()
		{
			ComboBox.SelectedIndex = SelectedIndex;
			if (ComboBox.SelectedIndex < 0 && ComboBox.DropDownStyle == ComboBoxStyle.DropDown) ComboBox.Text = Convert.ToString(EditValue);
			ShowSelectedIndex();
		}

		private void ShowSelectedIndex()
		{
			int index = SelectedIndex;
			if (index == _shownIndex) return;
			_shownIndex = index;
			if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>A combo box editor whose items have images.</summary>
	public class ImageComboBoxEdit : ComboBoxEdit
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
	}

	/// <summary>A lookup editor: lists the rows of its data source by DisplayMember; the value is the picked row's ValueMember.</summary>
	public class LookUpEdit : PopupBaseEdit
	{
		private readonly ArrayList _values = new ArrayList();
		private IBindingList _boundList;

		/// <summary>Creates the editor.</summary>
		public LookUpEdit()
		{
			ComboBox.SelectedIndexChanged += delegate
			{
				if (!IsUpdating && ComboBox.SelectedIndex >= 0) ChangeEditValue(_values[ComboBox.SelectedIndex], false);
			};
		}

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "LookUpEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

		/// <summary>The text shown for the value.</summary>
		public override string Text { get { return Properties.GetDisplayText(EditValue); } set { base.Text = value; } }

		internal ComboBox ComboBox { get { return (ComboBox)Inner; } }

		internal override Control CreateInner() { return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }; }

		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			ComboBox.Enabled = Properties.Enabled && !Properties.ReadOnly;
			ComboBox.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
			if (Properties.PopupWidth > 0) ComboBox.DropDownWidth = Properties.PopupWidth;
			FillList();
		}

		private void FillList()
		{
			PropertyDescriptor displayProperty, valueProperty;
			IList rows = Properties.GetRows(out displayProperty, out valueProperty);
			IBindingList bindingList = rows as IBindingList;
			if (bindingList != _boundList)
			{
				if (_boundList != null) _boundList.ListChanged -= BoundList_ListChanged;
				_boundList = bindingList;
				if (_boundList != null) _boundList.ListChanged += BoundList_ListChanged;
			}
			ComboBox.BeginUpdate();
			ComboBox.Items.Clear();
			_values.Clear();
			if (rows != null)
				foreach (object row in rows)
				{
					_values.Add(valueProperty != null ? valueProperty.GetValue(row) : row);
					ComboBox.Items.Add(Convert.ToString(displayProperty != null ? displayProperty.GetValue(row) : row));
				}
			ComboBox.EndUpdate();
		}

		private void BoundList_ListChanged(object aSender, ListChangedEventArgs aEventArgs) { RefreshFromProperties(); }

		internal override void ShowValue()
		{
			int index = -1;
			for (int i = 0; i < _values.Count && index < 0; i++)
				if (RepositoryItemLookUpEdit.ValuesEqual(_values[i], EditValue)) index = i;
			ComboBox.SelectedIndex = index;
		}

		/// <summary>Stops listening to the data source.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && _boundList != null) _boundList.ListChanged -= BoundList_ListChanged;
			base.Dispose(disposing);
		}
	}

	/// <summary>A date editor (a DateTimePicker); a null value shows blank.</summary>
	public class DateEdit : PopupBaseEdit
	{
		/// <summary>Creates the editor.</summary>
		public DateEdit()
		{
			Picker.ValueChanged += delegate { if (!IsUpdating) ChangeEditValue(Picker.Value, true); };
		}

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "DateEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

		/// <summary>The value as a date (DateTime.MinValue when null).</summary>
		[Browsable(false)]
		public DateTime DateTime
		{
			get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
			set { EditValue = value; }
		}

		internal DateTimePicker Picker { get { return (DateTimePicker)Inner; } }

		internal override Control CreateInner() { return new DateTimePicker { Format = DateTimePickerFormat.Custom }; }

		/// <summary>The date pattern shown: the mask, else the display format, else the short date.</summary>
		internal virtual string Pattern
		{
			get
			{
				string pattern = Properties.Mask.DateTimePattern;
				if (string.IsNullOrEmpty(pattern)) pattern = Properties.DisplayFormat.CellFormat;
				return string.IsNullOrEmpty(pattern) || pattern.Length == 1 ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern : pattern;
			}
		}

		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			Picker.Enabled = Properties.Enabled && !Properties.ReadOnly;
			Picker.MinDate = DateTimePicker.MinimumDateTime;
			Picker.MaxDate = Properties.MaxValue < DateTimePicker.MaximumDateTime ? Properties.MaxValue : DateTimePicker.MaximumDateTime;
			if (Properties.MinValue > DateTimePicker.MinimumDateTime && Properties.MinValue < Picker.MaxDate) Picker.MinDate = Properties.MinValue;
		}

		internal override void ShowValue()
		{
			if (EditValue is DateTime)
			{
				DateTime value = (DateTime)EditValue;
				if (value >= Picker.MinDate && value <= Picker.MaxDate) Picker.Value = value;
				Picker.CustomFormat = Pattern;
			}
			else Picker.CustomFormat = " ";
		}
	}

	/// <summary>A time editor (an up-down DateTimePicker).</summary>
	public class TimeEdit : BaseSpinEdit
	{
		/// <summary>Creates the editor.</summary>
		public TimeEdit()
		{
			Picker.ValueChanged += delegate { if (!IsUpdating) ChangeEditValue(Picker.Value, true); };
		}

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "TimeEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }

		/// <summary>The value as a time (DateTime.MinValue when null).</summary>
		[Browsable(false)]
		public DateTime Time
		{
			get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
			set { EditValue = value; }
		}

		internal DateTimePicker Picker { get { return (DateTimePicker)Inner; } }

		internal override Control CreateInner() { return new DateTimePicker { Format = DateTimePickerFormat.Custom, ShowUpDown = true }; }

		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			Picker.Enabled = Properties.Enabled && !Properties.ReadOnly;
		}

		internal override void ShowValue()
		{
			string pattern = Properties.Mask.DateTimePattern;
			if (EditValue is DateTime)
			{
				DateTime value = (DateTime)EditValue;
				if (value >= Picker.MinDate && value <= Picker.MaxDate) Picker.Value = value;
				Picker.CustomFormat = string.IsNullOrEmpty(pattern) ? CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern : pattern;
			}
			else Picker.CustomFormat = " ";
		}
	}

	/// <summary>Base of the spin editors.</summary>
	public class BaseSpinEdit : ButtonEdit
	{
	}

	/// <summary>A number spin editor (a NumericUpDown); the value is a decimal.</summary>
	public class SpinEdit : BaseSpinEdit
	{
		/// <summary>Creates the editor.</summary>
		public SpinEdit()
		{
			UpDown.ValueChanged += delegate { if (!IsUpdating) ChangeEditValue(UpDown.Value, false); };
		}

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "SpinEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

		internal NumericUpDown UpDown { get { return (NumericUpDown)Inner; } }

		internal override Control CreateInner() { return new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue }; }

		internal override void ApplyProperties()
		{
			base.ApplyProperties();
			bool limited = Properties.MinValue != Properties.MaxValue;
			UpDown.Minimum = limited ? Properties.MinValue : decimal.MinValue;
			UpDown.Maximum = limited ? Properties.MaxValue : decimal.MaxValue;
			UpDown.Increment = Properties.Increment;
			UpDown.DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
			UpDown.ReadOnly = Properties.ReadOnly;
			UpDown.ThousandsSeparator = Properties.Mask.EditMask.StartsWith("N");
		}

		internal override void ShowValue()
		{
			decimal value = EditValue == null ? 0 : Convert.ToDecimal(EditValue);
			UpDown.Value = Math.Max(UpDown.Minimum, Math.Min(UpDown.Maximum, value));
		}
	}

	/// <summary>A calculator editor: a text box that takes a decimal value.</summary>
	public class CalcEdit : PopupBaseEdit
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "CalcEdit"; } }

		/// <summary>Settings of the editor.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCalcEdit Properties { get { return (RepositoryItemCalcEdit)base.Properties; } }

		internal override object ParseText(string aText)
		{
			decimal value;
			return decimal.TryParse(aText, NumberStyles.Any, CultureInfo.CurrentCulture, out value) ? (object)value : null;
		}
	}

	/// <summary>A colour editor: a button showing the colour that opens a colour dialog.</summary>
	public class ColorEdit : PopupBaseEdit
	{
		/// <summary>Creates the editor.</summary>
		public ColorEdit()
		{
			Inner.Click += delegate
			{
				using (ColorDialog dialog = new ColorDialog { Color = EditValue is Color ? (Color)EditValue : Color.Black })
					if (!Properties.ReadOnly && dialog.ShowDialog(FindForm()) == DialogResult.OK) EditValue = dialog.Color;
			};
		}

		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ColorEdit"; } }

		internal override Control CreateInner() { return new Button { FlatStyle = FlatStyle.Flat }; }

		internal override void ShowValue()
		{
			Color color = EditValue is Color ? (Color)EditValue : Color.Empty;
			Inner.BackColor = color.IsEmpty ? SystemColors.Window : Color.FromArgb(255, color);
			Inner.Text = color.IsEmpty ? string.Empty : color.Name;
		}
	}

	/// <summary>Base of the editors of large values shown in a popup.</summary>
	public class BlobBaseEdit : PopupBaseEdit
	{
	}

	/// <summary>A memo editor whose full text is edited in a popup window.</summary>
	public class MemoExEdit : BlobBaseEdit
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "MemoExEdit"; } }

		internal override bool UsesPopupForm { get { return true; } }

		internal override PopupBaseForm CreatePopupForm() { return new MemoExPopupForm { ClientSize = new Size(Math.Max(Width, 200), 120) }; }

		/// <summary>Opens the popup with the current text.</summary>
		protected override void DoShowPopup()
		{
			base.DoShowPopup();
			MemoExPopupForm form = PopupForm as MemoExPopupForm;
			if (form != null) form.Memo.Text = Convert.ToString(EditValue);
		}

		internal override void AcceptPopupValue()
		{
			MemoExPopupForm form = PopupForm as MemoExPopupForm;
			if (form != null && !Properties.ReadOnly) EditValue = form.Memo.Text;
		}
	}

	/// <summary>An image editor (a PictureBox); the value is an image or its bytes.</summary>
	public class ImageEdit : BlobBaseEdit
	{
		/// <summary>Editor name.</summary>
		public override string EditorTypeName { get { return "ImageEdit"; } }

		internal override Control CreateInner() { return new PictureBox { SizeMode = PictureBoxSizeMode.Zoom }; }

		internal override void ShowValue()
		{
			byte[] bytes = EditValue as byte[];
			((PictureBox)Inner).Image = bytes != null && bytes.Length > 0 ? Image.FromStream(new MemoryStream(bytes)) : EditValue as Image;
		}
	}
}
