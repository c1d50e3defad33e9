// Stand-in for the DevExpress WinForms suite (DevExpress.XtraGrid views), written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraExport;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Export;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
	/// <summary>A view of a grid's data: it decides what the grid control shows.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public abstract class BaseView : Component, ISupportInitialize
	{
		private GridControl _gridControl;
		private int _updateCount;

		/// <summary>Raised when a key is pressed in the grid.</summary>
		public event KeyEventHandler KeyDown;
		/// <summary>Raised when the grid loses the focus.</summary>
		public event EventHandler LostFocus;

		/// <summary>Name of the view.</summary>
		public string Name { get; set; }
		/// <summary>Name of the paint style.</summary>
		public string PaintStyleName { get; set; }
		/// <summary>Border of the view.</summary>
		public BorderStyles BorderStyle { get; set; }

		/// <summary>The grid control showing the view.</summary>
		public GridControl GridControl
		{
			get { return _gridControl; }
			set
			{
				if (_gridControl == value) return;
				_gridControl = value;
				if (value != null && value.MainView == null) value.MainView = this;
				else Refresh();
			}
		}

		/// <summary>Whether a batch of changes is running.</summary>
		internal bool IsUpdating { get { return _updateCount > 0; } }

		/// <summary>Starts a batch of changes.</summary>
		public virtual void BeginUpdate() { _updateCount++; }

		/// <summary>Ends a batch of changes and refreshes.</summary>
		public virtual void EndUpdate()
		{
			if (_updateCount > 0) _updateCount--;
			if (_updateCount == 0) Refresh();
		}

		/// <summary>Creates columns for the fields of the data source.</summary>
		public abstract void PopulateColumns();

		/// <summary>Creates a link that exports the view's rows through <paramref name="aProvider"/>.</summary>
		public BaseExportLink CreateExportLink(ExportProvider aProvider) { return new BaseExportLink(this, aProvider); }

		/// <summary>Writes the layout to <paramref name="aStream"/>.</summary>
		public void SaveLayoutToStream(Stream aStream, OptionsLayoutBase aOptions) { LayoutSerializer.SaveView(aStream, this); }

		/// <summary>Reads the layout from <paramref name="aStream"/>.</summary>
		public void RestoreLayoutFromStream(Stream aStream, OptionsLayoutBase aOptions) { LayoutSerializer.RestoreView(aStream, this); }

		/// <summary>Writes the layout to the file <paramref name="aXmlFile"/>.</summary>
		public void SaveLayoutToXml(string aXmlFile, OptionsLayoutBase aOptions)
		{
			using (FileStream stream = File.Create(aXmlFile)) SaveLayoutToStream(stream, aOptions);
		}

		/// <summary>Reads the layout from the file <paramref name="aXmlFile"/>.</summary>
		public void RestoreLayoutFromXml(string aXmlFile, OptionsLayoutBase aOptions)
		{
			using (FileStream stream = File.OpenRead(aXmlFile)) RestoreLayoutFromStream(stream, aOptions);
		}

		/// <summary>Shows the view in its grid control again.</summary>
		internal abstract void Refresh();

		/// <summary>The header texts and cell texts of the rows, as exported and printed.</summary>
		internal abstract void GetTable(out string[] aHeaders, out List<string[]> aRows, bool aAsDisplayText);

		internal void RaiseKeyDown(KeyEventArgs aEventArgs) { if (KeyDown != null) KeyDown(this, aEventArgs); }
		internal void RaiseLostFocus() { if (LostFocus != null) LostFocus(this, EventArgs.Empty); }

		void ISupportInitialize.BeginInit() { BeginUpdate(); }
		void ISupportInitialize.EndInit() { EndUpdate(); }
	}

	/// <summary>A view of rows and columns: row handles are positions in the bound list (0 to DataRowCount - 1).</summary>
	public abstract class ColumnView : BaseView
	{
		private readonly GridColumnCollection _columns;
		private readonly StyleFormatConditionCollection _formatConditions = new StyleFormatConditionCollection();
		private readonly HashSet<int> _selection = new HashSet<int>();
		private int _focusedRowHandle = GridControl.InvalidRowHandle;
		private GridColumn _focusedColumn;
		private int _selectionUpdateCount;
		private bool _selectionChanged;

		/// <summary>Raised after another row got the focus.</summary>
		public event FocusedRowChangedEventHandler FocusedRowChanged;
		/// <summary>Raised after another column got the focus.</summary>
		public event FocusedColumnChangedEventHandler FocusedColumnChanged;
		/// <summary>Raised after the selection changed.</summary>
		public event SelectionChangedEventHandler SelectionChanged;

		/// <summary>Creates the view.</summary>
		protected ColumnView() { _columns = CreateColumnCollection(); }

		internal virtual GridColumnCollection CreateColumnCollection() { return new GridColumnCollection(this); }

		/// <summary>Creates a column of this view's kind.</summary>
		internal virtual GridColumn CreateColumn() { return new GridColumn(); }

		/// <summary>The columns.</summary>
		public GridColumnCollection Columns { get { return _columns; } }
		/// <summary>Colour conditions.</summary>
		public StyleFormatConditionCollection FormatConditions { get { return _formatConditions; } }

		/// <summary>The bound list (a DataView for a DataTable), or null.</summary>
		internal IList List
		{
			get { return GridControl == null || GridControl.DataSource == null ? null : ListBindingHelper.GetList(GridControl.DataSource, null) as IList; }
		}

		/// <summary>Number of data rows.</summary>
		public int DataRowCount { get { IList list = List; return list == null ? 0 : list.Count; } }
		/// <summary>Number of rows.</summary>
		public int RowCount { get { return DataRowCount; } }

		/// <summary>The shown columns in display order.</summary>
		public GridColumnReadOnlyCollection VisibleColumns { get { return new GridColumnReadOnlyCollection(ShownColumns()); } }

		/// <summary>The sorted columns in sort order.</summary>
		public GridColumnReadOnlyCollection SortedColumns
		{
			get { return new GridColumnReadOnlyCollection(_columns.Cast<GridColumn>().Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex).ToList()); }
		}

		/// <summary>The focused row.</summary>
		public int FocusedRowHandle
		{
			get { return _focusedRowHandle; }
			set
			{
				int handle = IsValidRowHandle(value) ? value : (DataRowCount > 0 && value != GridControl.InvalidRowHandle ? Math.Max(0, Math.Min(value, DataRowCount - 1)) : GridControl.InvalidRowHandle);
				SetFocusedRow(handle);
				if (GridControl != null) GridControl.ShowFocus();
			}
		}

		/// <summary>The focused column.</summary>
		public GridColumn FocusedColumn
		{
			get { return _focusedColumn; }
			set
			{
				SetFocusedColumn(value);
				if (GridControl != null) GridControl.ShowFocus();
			}
		}

		/// <summary>Whether <paramref name="aRowHandle"/> is a row of the view.</summary>
		public bool IsValidRowHandle(int aRowHandle) { return aRowHandle >= 0 && aRowHandle < DataRowCount; }

		/// <summary>The row of the data source behind <paramref name="aRowHandle"/>, or null.</summary>
		internal object GetRow(int aRowHandle) { return IsValidRowHandle(aRowHandle) ? List[aRowHandle] : null; }

		/// <summary>The DataRow of <paramref name="aRowHandle"/>, or null.</summary>
		public DataRow GetDataRow(int aRowHandle) { DataRowView row = GetRow(aRowHandle) as DataRowView; return row == null ? null : row.Row; }

		/// <summary>Position of the row in the data source (its table or list).</summary>
		public int GetDataSourceRowIndex(int aRowHandle)
		{
			object row = GetRow(aRowHandle);
			DataRowView rowView = row as DataRowView;
			if (rowView != null) return rowView.Row.Table.Rows.IndexOf(rowView.Row);
			return row == null ? GridControl.InvalidRowHandle : aRowHandle;
		}

		/// <summary>The accessor of a field of the rows, or null.</summary>
		internal PropertyDescriptor FindProperty(string aFieldName)
		{
			IList list = List;
			return list == null || string.IsNullOrEmpty(aFieldName) ? null : ListBindingHelper.GetListItemProperties(list).Find(aFieldName, true);
		}

		/// <summary>The value of a cell.</summary>
		public object GetRowCellValue(int aRowHandle, GridColumn aColumn)
		{
			object row = GetRow(aRowHandle);
			PropertyDescriptor property = aColumn == null ? null : FindProperty(aColumn.FieldName);
			return row == null || property == null ? null : property.GetValue(row);
		}

		/// <summary>The text shown in a cell.</summary>
		public string GetRowCellDisplayText(int aRowHandle, GridColumn aColumn)
		{
			return aColumn == null ? string.Empty : FormatCell(aColumn, GetRowCellValue(aRowHandle, aColumn));
		}

		/// <summary>
		/// The text shown for a value of <paramref name="aColumn"/>: through its editor when that lists values or formats them,
		/// else through the column's display format.
		/// </summary>
		internal static string FormatCell(GridColumn aColumn, object aValue)
		{
			RepositoryItem item = aColumn.ColumnEdit;
			RepositoryItemTextEdit textItem = item as RepositoryItemTextEdit;
			if (item != null && (item is RepositoryItemLookUpEdit || item is RepositoryItemComboBox || item.DisplayFormat.FormatType != FormatType.None
				|| textItem != null && textItem.Mask.UseMaskAsDisplayFormat && textItem.Mask.EditMask.Length > 0))
				return item.GetDisplayText(aValue);
			return aColumn.DisplayFormat.Format(aValue);
		}

		/// <summary>Focuses the first row.</summary>
		public void MoveFirst() { FocusedRowHandle = 0; }

		/// <summary>Scrolls the row into view.</summary>
		public void MakeRowVisible(int aRowHandle, bool aInvalidate)
		{
			if (GridControl != null) GridControl.ScrollTo(aRowHandle);
		}

		/// <summary>Whether the row is on screen.</summary>
		public RowVisibleState IsRowVisible(int aRowHandle)
		{
			return GridControl != null && GridControl.IsRowDisplayed(aRowHandle) ? RowVisibleState.Visible : RowVisibleState.Hidden;
		}

		#region Selection

		/// <summary>Stops raising SelectionChanged until <see cref="EndSelection"/>.</summary>
		public void BeginSelection() { _selectionUpdateCount++; }

		/// <summary>Raises SelectionChanged once for the changes since <see cref="BeginSelection"/>.</summary>
		public void EndSelection()
		{
			if (_selectionUpdateCount > 0) _selectionUpdateCount--;
			if (_selectionUpdateCount == 0 && _selectionChanged) RaiseSelectionChanged();
		}

		/// <summary>Whether several rows can be selected.</summary>
		internal abstract bool IsMultiSelect { get; }

		/// <summary>Number of selected rows.</summary>
		public int SelectedRowsCount { get { return GetSelectedRows().Length; } }

		/// <summary>The selected rows (the focused row when only one row can be selected).</summary>
		public int[] GetSelectedRows()
		{
			if (!IsMultiSelect) return IsValidRowHandle(_focusedRowHandle) ? new[] { _focusedRowHandle } : new int[0];
			return _selection.Where(IsValidRowHandle).OrderBy(h => h).ToArray();
		}

		/// <summary>Whether the row is selected.</summary>
		public bool IsRowSelected(int aRowHandle) { return Array.IndexOf(GetSelectedRows(), aRowHandle) >= 0; }

		/// <summary>Selects a row.</summary>
		public void SelectRow(int aRowHandle)
		{
			if (!IsValidRowHandle(aRowHandle) || !IsMultiSelect && aRowHandle != _focusedRowHandle) return;
			if (_selection.Add(aRowHandle)) SelectionModified();
		}

		/// <summary>Deselects a row.</summary>
		public void UnselectRow(int aRowHandle)
		{
			if (_selection.Remove(aRowHandle)) SelectionModified();
		}

		/// <summary>Deselects every row.</summary>
		public void ClearSelection()
		{
			if (_selection.Count == 0) return;
			_selection.Clear();
			SelectionModified();
		}

		/// <summary>Selects every row.</summary>
		public void SelectAll()
		{
			if (!IsMultiSelect) return;
			for (int i = 0; i < DataRowCount; i++) _selection.Add(i);
			SelectionModified();
		}

		/// <summary>Takes the rows the user selected in the grid.</summary>
		internal void SetSelectionFromGrid(IEnumerable<int> aRowHandles)
		{
			HashSet<int> selection = new HashSet<int>(aRowHandles);
			if (selection.SetEquals(_selection)) return;
			_selection.Clear();
			_selection.UnionWith(selection);
			RaiseSelectionChanged();
		}

		private void SelectionModified()
		{
			if (GridControl != null) GridControl.ShowSelection();
			RaiseSelectionChanged();
		}

		private void RaiseSelectionChanged()
		{
			if (_selectionUpdateCount > 0) { _selectionChanged = true; return; }
			_selectionChanged = false;
			if (SelectionChanged != null) SelectionChanged(this, new SelectionChangedEventArgs());
		}

		#endregion

		/// <summary>Focuses a row and raises FocusedRowChanged.</summary>
		internal void SetFocusedRow(int aRowHandle)
		{
			if (aRowHandle == _focusedRowHandle) return;
			int previous = _focusedRowHandle;
			_focusedRowHandle = aRowHandle;
			if (!IsMultiSelect) _selection.Clear();
			if (FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(previous, aRowHandle));
		}

		/// <summary>Focuses a column and raises FocusedColumnChanged.</summary>
		internal void SetFocusedColumn(GridColumn aColumn)
		{
			if (aColumn == _focusedColumn) return;
			GridColumn previous = _focusedColumn;
			_focusedColumn = aColumn;
			if (FocusedColumnChanged != null) FocusedColumnChanged(this, new FocusedColumnChangedEventArgs());
		}

		/// <summary>Re-focuses after the rows changed: the first row, or none.</summary>
		internal void ResetFocus()
		{
			_selection.Clear();
			SetFocusedRow(IsValidRowHandle(_focusedRowHandle) ? _focusedRowHandle : DataRowCount > 0 ? 0 : GridControl.InvalidRowHandle);
		}

		/// <summary>The columns the grid shows, in order.</summary>
		internal virtual List<GridColumn> ShownColumns()
		{
			return _columns.Cast<GridColumn>().Where(c => c.VisibleIndex >= 0).OrderBy(c => c.VisibleIndex).ToList();
		}

		/// <summary>Re-shows the columns after one changed.</summary>
		internal void ColumnsChanged() { if (!IsUpdating) Refresh(); }

		/// <summary>Sorts the bound list by the grouped and sorted columns.</summary>
		internal void ApplySort()
		{
			IList list = List;
			if (IsUpdating || list == null) return;
			IEnumerable<GridColumn> order = _columns.Cast<GridColumn>().Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex)
				.Concat(_columns.Cast<GridColumn>().Where(c => c.GroupIndex < 0 && c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex));
			DataView view = list as DataView;
			if (view != null)
				view.Sort = string.Join(", ", order.Where(c => view.Table.Columns.Contains(c.FieldName))
					.Select(c => "[" + c.FieldName + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : string.Empty)));
			else
			{
				IBindingList bindingList = list as IBindingList;
				GridColumn first = order.FirstOrDefault();
				if (bindingList != null && bindingList.SupportsSorting)
				{
					if (first == null) bindingList.RemoveSort();
					else bindingList.ApplySort(FindProperty(first.FieldName), first.SortOrder == ColumnSortOrder.Descending ? ListSortDirection.Descending : ListSortDirection.Ascending);
				}
			}
			ResetFocus();
		}

		/// <summary>Filters the bound list by the columns' filters.</summary>
		internal void ApplyFilter()
		{
			DataView view = List as DataView;
			if (view == null) return;
			view.RowFilter = string.Join(" AND ", _columns.Cast<GridColumn>().Where(c => c.FilterInfo != null).Select(c => "(" + c.FilterInfo.RowFilter + ")"));
			ResetFocus();
		}

		/// <summary>Removes the filters of every column.</summary>
		public void ClearColumnsFilter()
		{
			BeginUpdate();
			try { foreach (GridColumn column in _columns) column.FilterInfo = null; }
			finally { EndUpdate(); }
			ApplyFilter();
		}

		/// <summary>Unsorts every column.</summary>
		public void ClearSorting()
		{
			BeginUpdate();
			try { foreach (GridColumn column in _columns) if (column.GroupIndex < 0) column.SortOrder = ColumnSortOrder.None; }
			finally { EndUpdate(); }
			ApplySort();
		}

		/// <summary>Creates columns for the fields of the data source.</summary>
		public override void PopulateColumns()
		{
			IList list = List;
			if (list == null) return;
			BeginUpdate();
			try
			{
				Columns.Clear();
				foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(list))
					if (property.PropertyType != typeof(byte[]) && !typeof(IList).IsAssignableFrom(property.PropertyType)) Columns.AddField(property.Name);
			}
			finally { EndUpdate(); }
		}

		internal override void Refresh() { if (GridControl != null && !IsUpdating) GridControl.ShowView(); }

		internal override void GetTable(out string[] aHeaders, out List<string[]> aRows, bool aAsDisplayText)
		{
			List<GridColumn> columns = ShownColumns();
			aHeaders = columns.Select(c => c.Caption).ToArray();
			aRows = new List<string[]>();
			for (int row = 0; row < DataRowCount; row++)
			{
				int handle = row;
				aRows.Add(columns.Select(c => aAsDisplayText ? GetRowCellDisplayText(handle, c) : Convert.ToString(GetRowCellValue(handle, c), System.Globalization.CultureInfo.CurrentCulture)).ToArray());
			}
		}
	}
}

namespace DevExpress.XtraGrid.Views.Grid
{
	using DevExpress.XtraGrid.Views.Base;

	/// <summary>A table view with footer summaries, in-place editors, colour conditions and custom drawing.</summary>
	public class GridView : ColumnView
	{
		private readonly GridGroupSummaryItemCollection _groupSummary;
		private readonly GridSummaryItemCollection _columnSummaries;
		private int _summaryUpdateCount;

		/// <summary>Raised for each step of a custom summary.</summary>
		public event CustomSummaryEventHandler CustomSummaryCalculate;
		/// <summary>Raised to draw the footer.</summary>
		public event RowObjectCustomDrawEventHandler CustomDrawFooter;
		/// <summary>Raised to draw each footer cell.</summary>
		public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
		/// <summary>Raised to draw each group footer cell.</summary>
		public event FooterCellCustomDrawEventHandler CustomDrawRowFooterCell;
		/// <summary>Raised before a cell is drawn; may change its appearance.</summary>
		public event RowCellStyleEventHandler RowCellStyle;
		/// <summary>Raised before the grid's context menu shows.</summary>
		public event GridMenuEventHandler ShowGridMenu;
		/// <summary>Raised after an in-place editor opened.</summary>
		public event EventHandler ShownEditor;
		/// <summary>Raised after an in-place editor closed.</summary>
		public event EventHandler HiddenEditor;
		/// <summary>Raised to validate (and convert) the value of an in-place editor.</summary>
		public event BaseContainerValidateEditorEventHandler ValidatingEditor;

		/// <summary>Creates the view.</summary>
		public GridView()
		{
			_groupSummary = new GridGroupSummaryItemCollection(this);
			_columnSummaries = new GridSummaryItemCollection(this);
			EventHandler refresh = delegate { Refresh(); };
			OptionsBehavior.Changed += refresh;
			OptionsSelection.Changed += refresh;
			OptionsView.Changed += refresh;
			Appearance.Changed += refresh;
		}

		/// <summary>Appearances on screen.</summary>
		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		/// <summary>Appearances in print.</summary>
		public GridViewPrintAppearances AppearancePrint { get; } = new GridViewPrintAppearances();
		/// <summary>Behaviour options.</summary>
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		/// <summary>Customization options.</summary>
		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
		/// <summary>Which parts a layout holds.</summary>
		public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
		/// <summary>Navigation options.</summary>
		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
		/// <summary>Printing options.</summary>
		public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
		/// <summary>Selection options.</summary>
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		/// <summary>Display options.</summary>
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		/// <summary>Named styles.</summary>
		public ViewStyleCollection ViewStyles { get; } = new ViewStyleCollection();
		/// <summary>The group summaries.</summary>
		public GridGroupSummaryItemCollection GroupSummary { get { return _groupSummary; } }
		/// <summary>The column footer summaries, as one batch-able set.</summary>
		internal GridSummaryItemCollection ColumnSummaries { get { return _columnSummaries; } }
		/// <summary>How the focused cell is framed.</summary>
		public DrawFocusRectStyle FocusRectStyle { get; set; }
		/// <summary>When group footers show.</summary>
		public GroupFooterShowMode GroupFooterShowMode { get; set; }
		/// <summary>Width of the fixed column line.</summary>
		public int FixedLineWidth { get; set; } = 2;
		/// <summary>Space between rows.</summary>
		public int RowSeparatorHeight { get; set; }
		/// <summary>Field whose text shows as preview under each row.</summary>
		public string PreviewFieldName { get; set; } = string.Empty;

		/// <summary>Height of the rows (-1 = automatic).</summary>
		public int RowHeight
		{
			get { return GridControl == null ? -1 : GridControl.Grid.RowTemplate.Height; }
			set { if (GridControl != null && value > 0) GridControl.Grid.RowTemplate.Height = value; }
		}

		/// <summary>Whether cells can be edited.</summary>
		public bool Editable { get { return OptionsBehavior.Editable; } }

		/// <summary>The open in-place editor, or null.</summary>
		public BaseEdit ActiveEditor { get { return GridControl == null ? null : GridControl.ActiveEditor; } }

		/// <summary>State of the view.</summary>
		public BandedGridState State { get { return GridControl != null && GridControl.Grid.IsCurrentCellInEditMode ? BandedGridState.Editing : BandedGridState.Normal; } }

		internal override bool IsMultiSelect { get { return OptionsSelection.MultiSelect; } }

		/// <summary>The grouped columns in group order.</summary>
		public GridColumnReadOnlyCollection GroupedColumns
		{
			get { return new GridColumnReadOnlyCollection(Columns.Cast<GridColumn>().Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList()); }
		}

		/// <summary>Number of grouped columns.</summary>
		public int GroupCount { get { return GroupedColumns.Count; } }

		/// <summary>Commits and closes the open in-place editor.</summary>
		public void CloseEditor() { if (GridControl != null && GridControl.Grid.IsCurrentCellInEditMode) GridControl.Grid.EndEdit(); }

		/// <summary>Ungroups every column.</summary>
		public void ClearGrouping()
		{
			BeginUpdate();
			try { foreach (GridColumn column in Columns) column.GroupIndex = -1; }
			finally { EndUpdate(); }
			ApplySort();
		}

		/// <summary>Group rows are not shown: data rows are at level 0.</summary>
		public int GetRowLevel(int aRowHandle) { return IsValidRowHandle(aRowHandle) ? 0 : -1; }
		/// <summary>Whether the row is a group row (group rows are not shown, so never).</summary>
		public bool IsGroupRow(int aRowHandle) { return false; }
		/// <summary>Whether the row is the auto-filter row (not shown, so never).</summary>
		public bool IsFilterRow(int aRowHandle) { return false; }
		/// <summary>Whether the row has detail rows (details are not shown, so never).</summary>
		public bool IsMasterRow(int aRowHandle) { return false; }
		/// <summary>Whether the row's details are empty (details are not shown, so always).</summary>
		public bool IsMasterRowEmpty(int aRowHandle) { return true; }
		/// <summary>Whether the row's details are expanded (never).</summary>
		public bool GetMasterRowExpanded(int aRowHandle) { return false; }
		/// <summary>Expands a row's details (details are not shown).</summary>
		public void SetMasterRowExpanded(int aRowHandle, bool aExpanded) { }
		/// <summary>The detail view of a row (details are not shown, so null).</summary>
		public BaseView GetDetailView(int aRowHandle, int aRelationIndex) { return null; }
		/// <summary>Number of rows in a group row (group rows are not shown, so 0).</summary>
		public int GetChildRowCount(int aRowHandle) { return 0; }
		/// <summary>The first data row of a group row (a data row is its own).</summary>
		public int GetDataRowHandleByGroupRowHandle(int aRowHandle) { return aRowHandle; }
		/// <summary>The group summary shown in a group row's cell (none, group rows are not shown).</summary>
		public DictionaryEntry GetRowSummaryItem(int aRowHandle, GridColumn aColumn) { return new DictionaryEntry(); }
		/// <summary>Expands a group row (group rows are not shown).</summary>
		public void SetRowExpanded(int aRowHandle, bool aExpanded) { }
		/// <summary>Expands a group row and its children (group rows are not shown).</summary>
		public void SetRowExpanded(int aRowHandle, bool aExpanded, bool aRecursive) { }
		/// <summary>Expands every group (group rows are not shown).</summary>
		public void ExpandAllGroups() { }
		/// <summary>Collapses every group (group rows are not shown).</summary>
		public void CollapseAllGroups() { }

		/// <summary>The next row after <paramref name="aRowHandle"/>, or the invalid handle after the last.</summary>
		public int GetNextVisibleRow(int aRowHandle) { return IsValidRowHandle(aRowHandle + 1) ? aRowHandle + 1 : GridControl.InvalidRowHandle; }

		/// <summary>The text of the focused cell.</summary>
		public string GetFocusedDisplayText() { return GetRowCellDisplayText(FocusedRowHandle, FocusedColumn); }

		/// <summary>What is at <paramref name="aPoint"/> (grid control coordinates).</summary>
		public GridHitInfo CalcHitInfo(Point aPoint) { return GridControl.CalcHitInfo(aPoint); }

		/// <summary>Sizes the columns to their contents.</summary>
		public void BestFitColumns() { if (GridControl != null) GridControl.Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }

		/// <summary>Shows a dialog to pick the shown columns.</summary>
		public void ColumnsCustomization()
		{
			using (Form form = new Form { Text = "Customization", FormBorderStyle = FormBorderStyle.SizableToolWindow, StartPosition = FormStartPosition.CenterParent, Size = new Size(240, 320) })
			{
				CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
				foreach (GridColumn column in Columns) list.Items.Add(column.Caption, column.Visible);
				form.Controls.Add(list);
				form.ShowDialog(GridControl == null ? null : GridControl.FindForm());
				BeginUpdate();
				try { for (int i = 0; i < Columns.Count; i++) Columns[i].Visible = list.GetItemChecked(i); }
				finally { EndUpdate(); }
			}
		}

		/// <summary>Stops recalculating summaries until <see cref="EndSummaryUpdate"/>.</summary>
		public void BeginSummaryUpdate() { _summaryUpdateCount++; }

		/// <summary>Recalculates the summaries after <see cref="BeginSummaryUpdate"/>.</summary>
		public void EndSummaryUpdate()
		{
			if (_summaryUpdateCount > 0) _summaryUpdateCount--;
			UpdateSummary();
		}

		/// <summary>Recalculates the footer summaries (custom ones through CustomSummaryCalculate).</summary>
		public void UpdateSummary()
		{
			if (_summaryUpdateCount > 0 || IsUpdating) return;
			foreach (GridColumn column in Columns)
			{
				GridSummaryItem item = column.SummaryItem;
				item.SummaryValue = item.SummaryType == SummaryItemType.None ? null : Calculate(item);
			}
			if (GridControl != null) GridControl.InvalidatePanels();
		}

		private object Calculate(GridSummaryItem aItem)
		{
			GridColumn column = Columns[string.IsNullOrEmpty(aItem.FieldName) ? aItem.Column.FieldName : aItem.FieldName] ?? aItem.Column;
			if (aItem.SummaryType == SummaryItemType.Custom)
			{
				CustomSummaryEventArgs start = new CustomSummaryEventArgs(GridControl.InvalidRowHandle, aItem, CustomSummaryProcess.Start, false);
				if (CustomSummaryCalculate != null) CustomSummaryCalculate(this, start);
				for (int row = 0; row < DataRowCount; row++)
					if (CustomSummaryCalculate != null) CustomSummaryCalculate(this, new CustomSummaryEventArgs(row, aItem, CustomSummaryProcess.Calculate, false));
				CustomSummaryEventArgs finish = new CustomSummaryEventArgs(GridControl.InvalidRowHandle, aItem, CustomSummaryProcess.Finalize, false);
				if (CustomSummaryCalculate != null) CustomSummaryCalculate(this, finish);
				return finish.TotalValue;
			}
			List<object> values = new List<object>();
			for (int row = 0; row < DataRowCount; row++)
			{
				object value = GetRowCellValue(row, column);
				if (value != null && !(value is DBNull)) values.Add(value);
			}
			if (aItem.SummaryType == SummaryItemType.Count) return values.Count;
			if (values.Count == 0) return null;
			if (aItem.SummaryType == SummaryItemType.Min) return values.Min();
			if (aItem.SummaryType == SummaryItemType.Max) return values.Max();
			decimal sum = values.Sum(v => Convert.ToDecimal(v));
			return aItem.SummaryType == SummaryItemType.Sum ? sum : sum / values.Count;
		}

		internal override void Refresh()
		{
			base.Refresh();
			UpdateSummary();
		}

		internal void RaiseShownEditor() { if (ShownEditor != null) ShownEditor(this, EventArgs.Empty); }
		internal void RaiseHiddenEditor() { if (HiddenEditor != null) HiddenEditor(this, EventArgs.Empty); }
		internal void RaiseShowGridMenu(GridMenuEventArgs aEventArgs) { if (ShowGridMenu != null) ShowGridMenu(this, aEventArgs); }
		internal void RaiseRowCellStyle(RowCellStyleEventArgs aEventArgs) { if (RowCellStyle != null) RowCellStyle(this, aEventArgs); }
		internal void RaiseValidatingEditor(BaseContainerValidateEditorEventArgs aEventArgs) { if (ValidatingEditor != null) ValidatingEditor(this, aEventArgs); }
		internal void RaiseCustomDrawFooter(RowObjectCustomDrawEventArgs aEventArgs) { if (CustomDrawFooter != null) CustomDrawFooter(this, aEventArgs); }
		internal void RaiseCustomDrawFooterCell(FooterCellCustomDrawEventArgs aEventArgs) { if (CustomDrawFooterCell != null) CustomDrawFooterCell(this, aEventArgs); }
	}
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
	using DevExpress.XtraGrid.Views.Base;

	/// <summary>State of a view.</summary>
	public enum BandedGridState { Normal, Editing, Scrolling, Selection }

	/// <summary>A band: a caption over a group of columns.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class GridBand : Component
	{
		private string _caption;
		private bool _visible = true;

		/// <summary>The view of the band.</summary>
		internal BandedGridView View { get; set; }
		/// <summary>Name of the band.</summary>
		public string Name { get; set; }
		/// <summary>Width of the band.</summary>
		public int Width { get; set; }
		/// <summary>Caption.</summary>
		public string Caption { get { return _caption; } set { _caption = value; if (View != null) View.ColumnsChanged(); } }
		/// <summary>Whether the band and its columns show.</summary>
		public bool Visible { get { return _visible; } set { _visible = value; if (View != null) View.ColumnsChanged(); } }
		/// <summary>Whether the band really shows.</summary>
		public bool ReallyVisible { get { return _visible; } }
		/// <summary>The columns of the band.</summary>
		public GridBandColumnCollection Columns { get { return new GridBandColumnCollection(this); } }
	}

	/// <summary>The columns of a band.</summary>
	public class GridBandColumnCollection : IEnumerable
	{
		private readonly GridBand _band;

		internal GridBandColumnCollection(GridBand aBand) { _band = aBand; }

		private IEnumerable<BandedGridColumn> Items
		{
			get { return _band.View == null ? Enumerable.Empty<BandedGridColumn>() : _band.View.Columns.Cast<BandedGridColumn>().Where(c => c.OwnerBand == _band); }
		}

		/// <summary>Takes every column out of the band.</summary>
		public void Clear() { foreach (BandedGridColumn column in Items.ToList()) column.OwnerBand = null; }

		/// <summary>Enumerates the columns.</summary>
		public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
	}

	/// <summary>The bands of a view.</summary>
	public class GridBandCollection : IEnumerable
	{
		private readonly BandedGridView _view;
		private readonly List<GridBand> _bands = new List<GridBand>();

		internal GridBandCollection(BandedGridView aView) { _view = aView; }

		/// <summary>Number of bands.</summary>
		public int Count { get { return _bands.Count; } }
		/// <summary>The band at <paramref name="aIndex"/>.</summary>
		public GridBand this[int aIndex] { get { return _bands[aIndex]; } }
		/// <summary>The first band that shows, or null.</summary>
		public GridBand FirstVisibleBand { get { return _bands.FirstOrDefault(b => b.Visible); } }

		/// <summary>Adds the bands.</summary>
		public void AddRange(GridBand[] aBands)
		{
			foreach (GridBand band in aBands) { band.View = _view; _bands.Add(band); }
			_view.ColumnsChanged();
		}

		internal int IndexOf(GridBand aBand) { return _bands.IndexOf(aBand); }

		/// <summary>Enumerates the bands.</summary>
		public IEnumerator GetEnumerator() { return _bands.GetEnumerator(); }
	}

	/// <summary>A column of a banded view.</summary>
	[ToolboxItem(false), DesignTimeVisible(false)]
	public class BandedGridColumn : GridColumn
	{
		private GridBand _ownerBand;

		/// <summary>The band holding the column; a column without a band does not show while the view has bands.</summary>
		public GridBand OwnerBand { get { return _ownerBand; } set { _ownerBand = value; Changed(); } }

		/// <summary>Position among the shown columns of its band.</summary>
		public int ColVIndex { get { return VisibleIndex; } set { VisibleIndex = value; } }
	}

	/// <summary>The columns of a banded view.</summary>
	public class BandedGridColumnCollection : GridColumnCollection
	{
		internal BandedGridColumnCollection(ColumnView aView) : base(aView) { }

		/// <summary>The column at <paramref name="aIndex"/>.</summary>
		public new BandedGridColumn this[int aIndex] { get { return (BandedGridColumn)base[aIndex]; } }
		/// <summary>The column showing that field, or null.</summary>
		public new BandedGridColumn this[string aFieldName] { get { return (BandedGridColumn)base[aFieldName]; } }

		/// <summary>Adds a new column.</summary>
		public new BandedGridColumn Add() { return (BandedGridColumn)base.Add(); }
		/// <summary>Adds a shown column for <paramref name="aFieldName"/>.</summary>
		public new BandedGridColumn AddField(string aFieldName) { return (BandedGridColumn)base.AddField(aFieldName); }
		/// <summary>The column showing that field, or null.</summary>
		public new BandedGridColumn ColumnByFieldName(string aFieldName) { return (BandedGridColumn)base.ColumnByFieldName(aFieldName); }
		/// <summary>The column of that name, or null.</summary>
		public new BandedGridColumn ColumnByName(string aName) { return (BandedGridColumn)base.ColumnByName(aName); }
	}

	/// <summary>A grid view with bands over its columns.</summary>
	public class BandedGridView : GridView
	{
		private readonly GridBandCollection _bands;

		/// <summary>Creates the view.</summary>
		public BandedGridView() { _bands = new GridBandCollection(this); }

		internal override GridColumnCollection CreateColumnCollection() { return new BandedGridColumnCollection(this); }
		internal override GridColumn CreateColumn() { return new BandedGridColumn(); }

		/// <summary>The bands.</summary>
		public GridBandCollection Bands { get { return _bands; } }
		/// <summary>The columns.</summary>
		public new BandedGridColumnCollection Columns { get { return (BandedGridColumnCollection)base.Columns; } }

		/// <summary>Creates columns for the fields of the data source in the first shown band (a column without a band does not show).</summary>
		public override void PopulateColumns()
		{
			BeginUpdate();
			try
			{
				base.PopulateColumns();
				foreach (BandedGridColumn column in Columns) if (column.OwnerBand == null) column.OwnerBand = _bands.FirstVisibleBand;
			}
			finally { EndUpdate(); }
		}

		/// <summary>Stops re-sorting until <see cref="EndSort"/>.</summary>
		public void BeginSort() { BeginUpdate(); }

		/// <summary>Sorts once after <see cref="BeginSort"/>.</summary>
		public void EndSort()
		{
			EndUpdate();
			ApplySort();
		}

		/// <summary>Moves <paramref name="aColumn"/> to position <paramref name="aColIndex"/> of its band.</summary>
		public void SetColumnPosition(BandedGridColumn aColumn, int aRowIndex, int aColIndex)
		{
			List<GridColumn> shown = ShownColumns();
			shown.Remove(aColumn);
			shown.Insert(Math.Max(0, Math.Min(aColIndex, shown.Count)), aColumn);
			BeginUpdate();
			try { for (int i = 0; i < shown.Count; i++) shown[i].VisibleIndex = i; }
			finally { EndUpdate(); }
		}

		internal override List<GridColumn> ShownColumns()
		{
			if (_bands.Count == 0) return base.ShownColumns();
			return Columns.Cast<BandedGridColumn>().Where(c => c.VisibleIndex >= 0 && c.OwnerBand != null && c.OwnerBand.Visible && _bands.IndexOf(c.OwnerBand) >= 0)
				.OrderBy(c => _bands.IndexOf(c.OwnerBand)).ThenBy(c => c.VisibleIndex).Cast<GridColumn>().ToList();
		}
	}

	/// <summary>The banded grid view the grids use.</summary>
	public class AdvBandedGridView : BandedGridView
	{
	}
}
