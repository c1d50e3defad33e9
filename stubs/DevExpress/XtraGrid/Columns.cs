// Stand-in for the DevExpress WinForms suite (DevExpress.XtraGrid columns, summaries and format conditions), written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace DevExpress.XtraGrid.Columns
{
	/// <summary>What users may do with a column.</summary>
	public class OptionsColumn
	{
		/// <summary>Whether cells can be edited.</summary>
		public bool AllowEdit { get; set; } = true;
		/// <summary>Whether cells are read-only.</summary>
		public bool ReadOnly { get; set; }
	}

	/// <summary>A filter on one column: rows whose value equals <see cref="Value"/>.</summary>
	public class ColumnFilterInfo
	{
		/// <summary>Creates a filter keeping the rows where <paramref name="aColumn"/> equals <paramref name="aValue"/>.</summary>
		public ColumnFilterInfo(GridColumn aColumn, object aValue) { Column = aColumn; Value = aValue; }
		/// <summary>The column.</summary>
		internal GridColumn Column { get; private set; }
		/// <summary>The value kept.</summary>
		internal object Value { get; private set; }

		/// <summary>The filter as a DataView row filter.</summary>
		internal string RowFilter
		{
			get
			{
				string name = "[" + Column.FieldName.Replace("]", "\\]") + "]";
				if (Value == null || Value is DBNull) return name + " IS NULL";
				if (Value is string || Value is Guid || Value is char) return name + " = '" + Value.ToString().Replace("'", "''") + "'";
				if (Value is DateTime) return name + " = #" + ((DateTime)Value).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
				if (Value is bool) return name + " = " + ((bool)Value ? "true" : "false");
				return name + " = " + Convert.ToString(Value, CultureInfo.InvariantCulture);
			}
		}
	}

	/// <summary>A column of a grid view: the field it shows and how.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class GridColumn : Component
	{
		private string _fieldName = string.Empty, _caption, _name;
		private int _visibleIndex = -1, _width = 75, _sortIndex = -1, _groupIndex = -1;
		private ColumnSortOrder _sortOrder;
		private RepositoryItem _columnEdit;
		private ColumnFilterInfo _filterInfo;

		/// <summary>Creates the column.</summary>
		public GridColumn()
		{
			SummaryItem = new GridSummaryItem(this);
			EventHandler changed = delegate { Changed(); };
			AppearanceCell.Changed += changed;
			AppearanceHeader.Changed += changed;
		}

		/// <summary>The view of the column.</summary>
		internal ColumnView View { get; set; }
		/// <summary>Colours and alignment of the cells.</summary>
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		/// <summary>Colours and alignment of the header.</summary>
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		/// <summary>Format of the shown values.</summary>
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		/// <summary>What users may do with the column.</summary>
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		/// <summary>The footer summary of the column.</summary>
		public GridSummaryItem SummaryItem { get; private set; }

		/// <summary>Name of the column.</summary>
		public string Name { get { return _name ?? string.Empty; } set { _name = value; } }
		/// <summary>Field shown.</summary>
		public string FieldName { get { return _fieldName; } set { _fieldName = value ?? string.Empty; Changed(); } }
		/// <summary>Header text (the field name when not set).</summary>
		public string Caption { get { return string.IsNullOrEmpty(_caption) ? _fieldName : _caption; } set { _caption = value; Changed(); } }
		/// <summary>Width.</summary>
		public int Width { get { return _width; } set { _width = value; Changed(); } }
		/// <summary>Editor of the cells.</summary>
		public RepositoryItem ColumnEdit { get { return _columnEdit; } set { _columnEdit = value; Changed(); } }
		/// <summary>Position among the shown columns; -1 hides the column.</summary>
		public int VisibleIndex { get { return _visibleIndex; } set { _visibleIndex = value; Changed(); } }
		/// <summary>Position among the sorted columns, -1 when not sorted.</summary>
		public int SortIndex { get { return _sortIndex; } set { _sortIndex = value; SortChanged(); } }
		/// <summary>Position among the grouped columns, -1 when not grouped.</summary>
		public int GroupIndex { get { return _groupIndex; } set { _groupIndex = value; SortChanged(); } }

		/// <summary>Sort order of the column.</summary>
		public ColumnSortOrder SortOrder
		{
			get { return _sortOrder; }
			set
			{
				_sortOrder = value;
				if (value != ColumnSortOrder.None && _sortIndex < 0 && View != null) _sortIndex = View.SortedColumns.Count;
				if (value == ColumnSortOrder.None) _sortIndex = -1;
				SortChanged();
			}
		}

		/// <summary>The filter of the column.</summary>
		public ColumnFilterInfo FilterInfo { get { return _filterInfo; } set { _filterInfo = value; if (View != null) View.ApplyFilter(); } }

		/// <summary>Whether the column shows; showing puts it after the shown columns.</summary>
		public bool Visible
		{
			get { return _visibleIndex >= 0; }
			set
			{
				if (value == Visible) return;
				VisibleIndex = value ? (View == null ? 0 : View.Columns.Cast<GridColumn>().Count(c => c.Visible)) : -1;
			}
		}

		/// <summary>Whether the cells are read-only.</summary>
		public bool ReadOnly { get { return OptionsColumn.ReadOnly || !OptionsColumn.AllowEdit; } }

		/// <summary>Type of the field's values.</summary>
		public Type ColumnType
		{
			get
			{
				PropertyDescriptor property = View == null ? null : View.FindProperty(_fieldName);
				return property == null ? typeof(object) : property.PropertyType;
			}
		}

		/// <summary>Position in the view's column collection.</summary>
		public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

		/// <summary>Tells the view that the column changed.</summary>
		internal void Changed() { if (View != null) View.ColumnsChanged(); }

		private void SortChanged() { if (View != null) View.ApplySort(); }

		/// <summary>Sets the sort order without re-sorting (when the grid itself sorted).</summary>
		internal void SetSortOrder(ColumnSortOrder aOrder, int aIndex) { _sortOrder = aOrder; _sortIndex = aIndex; }

		/// <summary>Sets position and width without a refresh (when the user moved or sized the column).</summary>
		internal void SetShownLayout(int aVisibleIndex, int aWidth) { _visibleIndex = aVisibleIndex; _width = aWidth; }
	}

	/// <summary>The columns of a view.</summary>
	public class GridColumnCollection : IEnumerable
	{
		private readonly List<GridColumn> _columns = new List<GridColumn>();

		internal GridColumnCollection(ColumnView aView) { View = aView; }

		internal ColumnView View { get; private set; }

		/// <summary>Number of columns.</summary>
		public int Count { get { return _columns.Count; } }
		/// <summary>The column at <paramref name="aIndex"/>.</summary>
		public GridColumn this[int aIndex] { get { return _columns[aIndex]; } }
		/// <summary>The column showing that field (name compared without case), or null.</summary>
		public GridColumn this[string aFieldName] { get { return ColumnByFieldName(aFieldName); } }

		/// <summary>Adds a new column.</summary>
		public GridColumn Add() { return Add(View.CreateColumn()); }

		/// <summary>Adds <paramref name="aColumn"/>.</summary>
		public GridColumn Add(GridColumn aColumn)
		{
			aColumn.View = View;
			_columns.Add(aColumn);
			View.ColumnsChanged();
			return aColumn;
		}

		/// <summary>Adds a shown column for <paramref name="aFieldName"/>.</summary>
		public GridColumn AddField(string aFieldName)
		{
			GridColumn column = View.CreateColumn();
			column.FieldName = aFieldName;
			column.Name = "col" + aFieldName;
			Add(column);
			column.Visible = true;
			return column;
		}

		/// <summary>The column showing that field, or null.</summary>
		public GridColumn ColumnByFieldName(string aFieldName)
		{
			foreach (GridColumn column in _columns) if (string.Compare(column.FieldName, aFieldName, StringComparison.OrdinalIgnoreCase) == 0) return column;
			return null;
		}

		/// <summary>The column of that name (or field), or null.</summary>
		public GridColumn ColumnByName(string aName)
		{
			foreach (GridColumn column in _columns) if (column.Name == aName) return column;
			return ColumnByFieldName(aName);
		}

		/// <summary>Position of <paramref name="aColumn"/>.</summary>
		internal int IndexOf(GridColumn aColumn) { return _columns.IndexOf(aColumn); }

		/// <summary>Removes the column at <paramref name="aIndex"/>.</summary>
		public void RemoveAt(int aIndex)
		{
			_columns[aIndex].View = null;
			_columns.RemoveAt(aIndex);
			View.ColumnsChanged();
		}

		/// <summary>Removes every column.</summary>
		public void Clear()
		{
			foreach (GridColumn column in _columns) column.View = null;
			_columns.Clear();
			View.ColumnsChanged();
		}

		/// <summary>Enumerates the columns.</summary>
		public IEnumerator GetEnumerator() { return _columns.GetEnumerator(); }
	}

	/// <summary>A read-only list of columns (shown, sorted or grouped ones).</summary>
	public class GridColumnReadOnlyCollection : ReadOnlyCollection<GridColumn>
	{
		internal GridColumnReadOnlyCollection(IList<GridColumn> aColumns) : base(aColumns) { }
	}
}

namespace DevExpress.XtraGrid
{
	/// <summary>Comparison of a format condition.</summary>
	public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

	/// <summary>A summary over a column's values (a footer summary, or a group summary).</summary>
	public class GridSummaryItem
	{
		private string _fieldName = string.Empty;
		private SummaryItemType _summaryType = SummaryItemType.None;

		internal GridSummaryItem(GridColumn aColumn) { Column = aColumn; }

		/// <summary>The column showing the summary.</summary>
		internal GridColumn Column { get; set; }
		/// <summary>Field summarized.</summary>
		public string FieldName { get { return _fieldName; } set { _fieldName = value ?? string.Empty; Changed(); } }
		/// <summary>Kind of summary.</summary>
		public SummaryItemType SummaryType { get { return _summaryType; } set { _summaryType = value; Changed(); } }
		/// <summary>Format of the result: composite ("{0:N2}") or a .NET format.</summary>
		public string DisplayFormat { get; set; }
		/// <summary>User data.</summary>
		public object Tag { get; set; }
		/// <summary>The last calculated result.</summary>
		public object SummaryValue { get; internal set; }

		/// <summary>The footer summaries of the column's view.</summary>
		public GridSummaryItemCollection Collection { get { return Column == null || Column.View == null ? null : ((Views.Grid.GridView)Column.View).ColumnSummaries; } }

		/// <summary>The text shown for <paramref name="aValue"/>.</summary>
		public string GetDisplayText(object aValue, bool aIsExport)
		{
			if (aValue == null || aValue is DBNull) return string.Empty;
			string format = DisplayFormat;
			if (string.IsNullOrEmpty(format)) return Convert.ToString(aValue, CultureInfo.CurrentCulture);
			if (format.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, format, aValue);
			IFormattable formattable = aValue as IFormattable;
			return formattable == null ? aValue.ToString() : formattable.ToString(format, CultureInfo.CurrentCulture);
		}

		private void Changed() { if (Column != null && Column.View != null) ((Views.Grid.GridView)Column.View).UpdateSummary(); }
	}

	/// <summary>A summary shown in group rows.</summary>
	public class GridGroupSummaryItem : GridSummaryItem
	{
		internal GridGroupSummaryItem(GridColumn aColumn) : base(aColumn) { }
	}

	/// <summary>A set of summaries that can be changed in a batch.</summary>
	public class GridSummaryItemCollection
	{
		private int _updateCount;

		internal GridSummaryItemCollection(Views.Grid.GridView aView) { View = aView; }

		internal Views.Grid.GridView View { get; private set; }

		/// <summary>Starts a batch of changes.</summary>
		public void BeginUpdate() { _updateCount++; }

		/// <summary>Ends a batch and recalculates.</summary>
		public void EndUpdate()
		{
			if (_updateCount > 0) _updateCount--;
			if (_updateCount == 0) View.UpdateSummary();
		}
	}

	/// <summary>The group summaries of a view.</summary>
	public class GridGroupSummaryItemCollection : GridSummaryItemCollection
	{
		private readonly List<GridGroupSummaryItem> _items = new List<GridGroupSummaryItem>();

		internal GridGroupSummaryItemCollection(Views.Grid.GridView aView) : base(aView) { }

		/// <summary>Number of summaries.</summary>
		public int Count { get { return _items.Count; } }
		/// <summary>The summary at <paramref name="aIndex"/>.</summary>
		public GridGroupSummaryItem this[int aIndex] { get { return _items[aIndex]; } }
		/// <summary>The summary of that field, or null.</summary>
		public GridGroupSummaryItem this[string aFieldName] { get { return _items.Find(delegate(GridGroupSummaryItem aItem) { return aItem.FieldName == aFieldName; }); } }

		/// <summary>Adds a summary of <paramref name="aFieldName"/> shown under <paramref name="aShowInColumn"/>.</summary>
		public GridGroupSummaryItem Add(SummaryItemType aSummaryType, string aFieldName, GridColumn aShowInColumn)
		{
			GridGroupSummaryItem item = new GridGroupSummaryItem(aShowInColumn) { FieldName = aFieldName, SummaryType = aSummaryType };
			_items.Add(item);
			return item;
		}

		/// <summary>Removes a summary.</summary>
		public void Remove(GridGroupSummaryItem aItem) { _items.Remove(aItem); }
		/// <summary>Removes the summary at <paramref name="aIndex"/>.</summary>
		public void RemoveAt(int aIndex) { _items.RemoveAt(aIndex); }
	}

	/// <summary>Colours applied to cells (or rows) whose column value meets a condition.</summary>
	public class StyleFormatCondition
	{
		/// <summary>Colours applied.</summary>
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>Whether the whole row is coloured.</summary>
		public bool ApplyToRow { get; set; }
		/// <summary>Column tested.</summary>
		public GridColumn Column { get; set; }
		/// <summary>Comparison.</summary>
		public FormatConditionEnum Condition { get; set; }
		/// <summary>Value compared with.</summary>
		public object Value1 { get; set; }

		/// <summary>Whether <paramref name="aValue"/> meets the condition.</summary>
		internal bool IsMet(object aValue)
		{
			if (Condition == FormatConditionEnum.None) return false;
			int comparison;
			if (aValue == null || aValue is DBNull || Value1 == null) comparison = Equals(aValue, Value1) ? 0 : 1;
			else if (aValue is IComparable && aValue.GetType() != Value1.GetType() && Value1 is IConvertible)
				comparison = ((IComparable)aValue).CompareTo(Convert.ChangeType(Value1, aValue.GetType(), CultureInfo.InvariantCulture));
			else comparison = aValue is IComparable ? ((IComparable)aValue).CompareTo(Value1) : (Equals(aValue, Value1) ? 0 : 1);
			switch (Condition)
			{
				case FormatConditionEnum.Equal: return comparison == 0;
				case FormatConditionEnum.NotEqual: return comparison != 0;
				case FormatConditionEnum.Less: return comparison < 0;
				case FormatConditionEnum.Greater: return comparison > 0;
				case FormatConditionEnum.LessOrEqual: return comparison <= 0;
				case FormatConditionEnum.GreaterOrEqual: return comparison >= 0;
				default: return false;
			}
		}
	}

	/// <summary>The format conditions of a view.</summary>
	public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
	{
	}

	/// <summary>Which column settings a layout holds.</summary>
	public class OptionsColumnLayout
	{
		/// <summary>Every column option.</summary>
		public bool StoreAllOptions { get; set; }
		/// <summary>Column appearances.</summary>
		public bool StoreAppearance { get; set; }
		/// <summary>Column positions and sizes.</summary>
		public bool StoreLayout { get; set; } = true;
	}

	/// <summary>Which parts of a grid view a layout holds.</summary>
	public class OptionsLayoutGrid : OptionsLayoutBase
	{
		/// <summary>Column settings.</summary>
		public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
		/// <summary>Every view option.</summary>
		public bool StoreAllOptions { get; set; }
		/// <summary>Appearances.</summary>
		public bool StoreAppearance { get; set; }
		/// <summary>Sorting, grouping and summaries.</summary>
		public bool StoreDataSettings { get; set; } = true;
		/// <summary>Visual options.</summary>
		public bool StoreVisualOptions { get; set; } = true;
	}

	/// <summary>The views of a grid.</summary>
	public class ViewRepositoryCollection : Collection<BaseView>
	{
		/// <summary>Adds the views.</summary>
		public void AddRange(BaseView[] aViews) { foreach (BaseView view in aViews) if (!Contains(view)) Add(view); }
	}
}
