// Stand-in for the DevExpress WinForms suite (DevExpress.XtraEditors.Controls), written from the project's callers.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
	/// <summary>Border of an editor.</summary>
	public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

	/// <summary>Border of a popup window.</summary>
	public enum PopupBorderStyles { Default, NoBorder, Simple, Flat, Style3D }

	/// <summary>Predefined kinds of editor buttons.</summary>
	public enum ButtonPredefines { Glyph, Ellipsis, Combo, Close, Right, Left, Up, Down, OK, Plus, Minus, Delete, Undo, Redo }

	/// <summary>Look of a check editor.</summary>
	public enum CheckStyles { Standard, Radio }

	/// <summary>How a check editor shows a null value.</summary>
	public enum StyleIndeterminate { Unchecked, Checked, Grayed, Inactive }

	/// <summary>When EditValueChanged is raised.</summary>
	public enum EditValueChangedFiringMode { Default, Buffered }

	/// <summary>What clicking a lookup column header does.</summary>
	public enum HeaderClickMode { Sorting, AutoSearch }

	/// <summary>How a lookup searches.</summary>
	public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter }

	/// <summary>How the text box of a button editor behaves.</summary>
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	/// <summary>Look of a progress bar.</summary>
	public enum ProgressViewStyle { Broken, Solid }

	/// <summary>Data of EditValueChanging: the old and new value; the new value may be replaced and the change cancelled.</summary>
	public class ChangingEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public ChangingEventArgs(object aNewValue) { NewValue = aNewValue; }
		/// <summary>The value about to be set.</summary>
		public object NewValue { get; set; }
	}

	/// <summary>Handler of EditValueChanging.</summary>
	public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

	/// <summary>Data of CloseUp.</summary>
	public class CloseUpEventArgs : EventArgs
	{
	}

	/// <summary>Handler of CloseUp.</summary>
	public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

	/// <summary>Data of QueryDisplayText: the text to show for the edit value.</summary>
	public class QueryDisplayTextEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public QueryDisplayTextEventArgs(string aDisplayText) { DisplayText = aDisplayText; }
		/// <summary>The text to show.</summary>
		public string DisplayText { get; set; }
	}

	/// <summary>Handler of QueryDisplayText.</summary>
	public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);

	/// <summary>Data of ValidatingEditor: the value entered and whether it is valid.</summary>
	public class BaseContainerValidateEditorEventArgs : EventArgs
	{
		/// <summary>Creates the arguments.</summary>
		public BaseContainerValidateEditorEventArgs(object aValue) { Value = aValue; Valid = true; }
		/// <summary>The value entered; may be replaced.</summary>
		public object Value { get; set; }
		/// <summary>Whether the value is accepted.</summary>
		public bool Valid { get; set; }
	}

	/// <summary>Handler of ValidatingEditor.</summary>
	public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

	/// <summary>A button of a button editor.</summary>
	public class EditorButton
	{
		internal EditorButtonCollection Collection;

		/// <summary>Creates a glyph button.</summary>
		public EditorButton() : this(ButtonPredefines.Glyph) { }
		/// <summary>Creates a button of the given kind.</summary>
		public EditorButton(ButtonPredefines aKind) { Kind = aKind; Enabled = true; }

		/// <summary>Kind of button.</summary>
		internal ButtonPredefines Kind { get; set; }
		/// <summary>Whether the button can be pressed.</summary>
		public bool Enabled { get; set; }
		/// <summary>Image of a glyph button.</summary>
		public Image Image { get; set; }
		/// <summary>User data.</summary>
		public object Tag { get; set; }
		/// <summary>Position of the button in its collection, -1 when it is in none.</summary>
		public int Index { get { return Collection == null ? -1 : Collection.IndexOf(this); } }
	}

	/// <summary>The buttons of a button editor.</summary>
	public class EditorButtonCollection : Collection<EditorButton>
	{
		/// <summary>Adds the buttons.</summary>
		public void AddRange(EditorButton[] aButtons) { foreach (EditorButton button in aButtons) Add(button); }

		/// <summary>Adds a button and takes ownership.</summary>
		protected override void InsertItem(int aIndex, EditorButton aItem) { aItem.Collection = this; base.InsertItem(aIndex, aItem); }
		/// <summary>Removes a button.</summary>
		protected override void RemoveItem(int aIndex) { this[aIndex].Collection = null; base.RemoveItem(aIndex); }
	}

	/// <summary>A column of a lookup's dropdown list.</summary>
	public class LookUpColumnInfo
	{
		/// <summary>Creates a column for a field.</summary>
		public LookUpColumnInfo(string aFieldName) : this(aFieldName, aFieldName, 20) { }
		/// <summary>Creates a column with caption and width.</summary>
		public LookUpColumnInfo(string aFieldName, string aCaption, int aWidth) : this(aFieldName, aCaption, aWidth, FormatType.None, string.Empty, true, HorzAlignment.Default, ColumnSortOrder.None) { }
		/// <summary>Creates a fully described column.</summary>
		public LookUpColumnInfo(string aFieldName, string aCaption, int aWidth, FormatType aFormatType, string aFormatString, bool aVisible, HorzAlignment aAlignment, ColumnSortOrder aSortOrder)
		{
			FieldName = aFieldName; Caption = aCaption; Width = aWidth; FormatType = aFormatType; FormatString = aFormatString;
			Visible = aVisible; Alignment = aAlignment; SortOrder = aSortOrder;
		}

		/// <summary>Field shown.</summary>
		internal string FieldName { get; set; }
		/// <summary>Header text.</summary>
		internal string Caption { get; set; }
		/// <summary>Width.</summary>
		internal int Width { get; set; }
		/// <summary>Kind of value formatting.</summary>
		internal FormatType FormatType { get; set; }
		/// <summary>Format string.</summary>
		internal string FormatString { get; set; }
		/// <summary>Whether the column shows.</summary>
		internal bool Visible { get; set; }
		/// <summary>Alignment of the values.</summary>
		internal HorzAlignment Alignment { get; set; }
		/// <summary>Sort order of the list by this column.</summary>
		internal ColumnSortOrder SortOrder { get; set; }
	}

	/// <summary>The columns of a lookup's dropdown list.</summary>
	public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
	{
		/// <summary>Adds the columns.</summary>
		public void AddRange(LookUpColumnInfo[] aColumns) { foreach (LookUpColumnInfo column in aColumns) Add(column); }
	}

	/// <summary>The items of a combo box editor; raises Changed when they change.</summary>
	public class ComboBoxItemCollection : Collection<object>
	{
		internal event EventHandler Changed;

		/// <summary>Adds the items.</summary>
		public void AddRange(object[] aItems) { foreach (object item in aItems) Items.Add(item); OnChanged(); }

		/// <summary>Inserts an item.</summary>
		protected override void InsertItem(int aIndex, object aItem) { base.InsertItem(aIndex, aItem); OnChanged(); }
		/// <summary>Removes an item.</summary>
		protected override void RemoveItem(int aIndex) { base.RemoveItem(aIndex); OnChanged(); }
		/// <summary>Replaces an item.</summary>
		protected override void SetItem(int aIndex, object aItem) { base.SetItem(aIndex, aItem); OnChanged(); }
		/// <summary>Removes every item.</summary>
		protected override void ClearItems() { base.ClearItems(); OnChanged(); }

		private void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }
	}
}
