// Stand-in for the DevExpress WinForms suite (DevExpress.XtraGrid.GridControl), written from the project's callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
	/// <summary>
	/// A grid: a DataGridView showing and editing the rows of <see cref="DataSource"/> as its <see cref="MainView"/> lays
	/// them out (columns, bands, editors, colours), with a band header and a summary footer.
	/// </summary>
	public class GridControl : Control, ISupportInitialize, IPrintable, IPrintContent
	{
		/// <summary>The handle of no row.</summary>
		public const int InvalidRowHandle = int.MinValue;

		/// <summary>
		/// Rows are shown and edited by a hosted WinForms DataGridView, with a footer panel and a
		/// band-header panel docked around it. DevExpress's GridControl draws its views itself and
		/// does not use a DataGridView.
		/// </summary>
		private readonly GridDataView _grid = new GridDataView();
		private readonly Panel _footer = new DoubleBufferedPanel { Dock = DockStyle.Bottom, Height = 22, Visible = false };
		private readonly Panel _bandHeader = new DoubleBufferedPanel { Dock = DockStyle.Top, Height = 20, Visible = false };
		private readonly ObjectPainter _painter = new ObjectPainter();
		private readonly UserLookAndFeel _lookAndFeel;
		private readonly ViewRepositoryCollection _viewCollection = new ViewRepositoryCollection();
		private BaseView _mainView;
		private object _dataSource;
		private IBindingList _boundList;
		private CurrencyManager _currencyManager;
		private bool _showing;
		private bool _selecting;
		private GridOptionsPrint _printOptionsEdited;

		/// <summary>Raised when a key is pressed in the grid.</summary>
		public event KeyEventHandler ProcessGridKey;

		/// <summary>Creates the grid.</summary>
		public GridControl()
		{
			_lookAndFeel = new UserLookAndFeel(this);
			_grid.Dock = DockStyle.Fill;
			_grid.AutoGenerateColumns = false;
			_grid.AllowUserToAddRows = false;
			_grid.AllowUserToDeleteRows = false;
			_grid.AllowUserToOrderColumns = true;
			_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			_grid.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
			_grid.BackgroundColor = SystemColors.Window;
			Controls.Add(_grid);
			Controls.Add(_footer);
			Controls.Add(_bandHeader);
			_footer.Paint += Footer_Paint;
			_bandHeader.Paint += BandHeader_Paint;
			_grid.Scroll += delegate { InvalidatePanels(); };
			_grid.ColumnWidthChanged += delegate(object aSender, DataGridViewColumnEventArgs aEventArgs) { TakeColumnLayout(); };
			_grid.ColumnDisplayIndexChanged += delegate(object aSender, DataGridViewColumnEventArgs aEventArgs) { TakeColumnLayout(); };
			_grid.CurrentCellChanged += Grid_CurrentCellChanged;
			_grid.SelectionChanged += Grid_SelectionChanged;
			_grid.CellFormatting += Grid_CellFormatting;
			_grid.EditingControlShowing += delegate { if (View != null) View.RaiseShownEditor(); };
			_grid.CellEndEdit += delegate { if (View != null) View.RaiseHiddenEditor(); };
			_grid.CurrentCellDirtyStateChanged += delegate
			{
				if (_grid.IsCurrentCellDirty && _grid.CurrentCell is DataGridViewCheckBoxCell) _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			};
			_grid.CellValueChanged += Grid_CellValueChanged;
			_grid.CellMouseClick += Grid_CellMouseClick;
			_grid.CellContentClick += Grid_CellContentClick;
			_grid.Sorted += Grid_Sorted;
			_grid.DataBindingComplete += delegate { if (ColumnView != null) { ColumnView.ResetFocus(); ShowFocus(); ShowSelection(); } };
			_grid.KeyDown += delegate(object aSender, KeyEventArgs aEventArgs)
			{
				if (View != null) View.RaiseKeyDown(aEventArgs);
				if (ProcessGridKey != null) ProcessGridKey(this, aEventArgs);
			};
			_grid.LostFocus += delegate { if (View != null) View.RaiseLostFocus(); };
			_grid.DoubleClick += delegate { OnDoubleClick(EventArgs.Empty); };
			_grid.MouseDown += delegate(object aSender, MouseEventArgs aEventArgs) { OnMouseDown(aEventArgs); };
			_grid.MouseUp += delegate(object aSender, MouseEventArgs aEventArgs) { OnMouseUp(aEventArgs); };
		}

		/// <summary>The view shown.</summary>
		public BaseView MainView
		{
			get { return _mainView; }
			set
			{
				if (_mainView == value) return;
				_mainView = value;
				if (value != null)
				{
					_viewCollection.AddRange(new[] { value });
					value.GridControl = this;
				}
				if (_dataSource != null) Bind();
				else ShowView();
			}
		}

		/// <summary>The view shown.</summary>
		public BaseView DefaultView { get { return _mainView; } }
		/// <summary>The views of the grid.</summary>
		public ViewRepositoryCollection ViewCollection { get { return _viewCollection; } }
		/// <summary>Paint style settings.</summary>
		public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
		/// <summary>The record navigator (not shown).</summary>
		public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
		/// <summary>Whether the grid is being disposed.</summary>
		public bool GridDisposing { get; private set; }

		/// <summary>The rows shown: a DataTable, DataView, IList or IListSource.</summary>
		public object DataSource
		{
			get { return _dataSource; }
			set
			{
				_dataSource = value;
				Bind();
			}
		}

		/// <summary>Binds the data source to the DataGridView and the main view (creating its columns if it has none).</summary>
		private void Bind()
		{
			if (_boundList != null) _boundList.ListChanged -= BoundList_ListChanged;
			_boundList = ColumnView == null ? null : ColumnView.List as IBindingList;
			if (_boundList != null) _boundList.ListChanged += BoundList_ListChanged;
			if (ColumnView != null && ColumnView.Columns.Count == 0) ColumnView.PopulateColumns();
			_showing = true;
			try { _grid.DataSource = _dataSource; }
			finally { _showing = false; }
			FollowPosition();
			if (ColumnView != null)
			{
				ColumnView.ApplySort();
				ColumnView.ApplyFilter();
				ColumnView.ResetFocus();
			}
			ShowView();
		}

		/// <summary>
		/// Listens to the position of the rows' currency manager before the grid's users do: Mono's DataGridView moves it
		/// (raising CurrentChanged) before CurrentCellChanged, and the view's focused row must already follow.
		/// </summary>
		private void FollowPosition()
		{
			CurrencyManager manager = _dataSource == null || BindingContext == null ? null : BindingContext[_dataSource] as CurrencyManager;
			if (manager == _currencyManager) return;
			if (_currencyManager != null) _currencyManager.CurrentChanged -= CurrencyManager_CurrentChanged;
			_currencyManager = manager;
			if (manager != null) manager.CurrentChanged += CurrencyManager_CurrentChanged;
		}

		/// <summary>Listens to the currency manager of the new binding context.</summary>
		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);
			FollowPosition();
		}

		/// <summary>The DataGridView showing the rows.</summary>
		internal DataGridView Grid { get { return _grid; } }

		/// <summary>Raises the view's ValidatingEditor for a value entered in an in-place editor.</summary>
		internal void ValidateEditorValue(BaseContainerValidateEditorEventArgs aEventArgs) { if (View != null) View.RaiseValidatingEditor(aEventArgs); }

		private ColumnView ColumnView { get { return _mainView as ColumnView; } }
		private GridView View { get { return _mainView as GridView; } }

		/// <summary>The open in-place editor, or null.</summary>
		internal BaseEdit ActiveEditor
		{
			get { RepositoryItemEditingControl host = _grid.EditingControl as RepositoryItemEditingControl; return host == null ? null : host.Editor; }
		}

		/// <summary>Selects the grid only when it can take the focus and is not being selected already: on a hidden page Mono raises
		/// Enter again and again, and while it selects the grid it raises Enter on the parents again (whose OnEnter may select the grid).</summary>
		protected override void Select(bool aDirected, bool aForward)
		{
			if (!CanSelect || _selecting) return;
			_selecting = true;
			try { base.Select(aDirected, aForward); }
			finally { _selecting = false; }
		}

		/// <summary>Passes the focus on to the DataGridView (which takes the keys).</summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			_grid.Focus();
		}

		/// <summary>Starts a batch of changes.</summary>
		public void BeginUpdate() { if (_mainView != null) _mainView.BeginUpdate(); }
		/// <summary>Ends a batch of changes.</summary>
		public void EndUpdate() { if (_mainView != null) _mainView.EndUpdate(); }

		#region Showing the view

		/// <summary>Shows the view's columns and settings in the DataGridView.</summary>
		internal void ShowView()
		{
			GridView view = View;
			if (view == null || view.IsUpdating) return;
			_showing = true;
			try
			{
				_grid.SuspendLayout();
				_grid.Columns.Clear();
				foreach (GridColumn column in view.ShownColumns()) _grid.Columns.Add(CreateGridColumn(view, column));
				_grid.MultiSelect = view.OptionsSelection.MultiSelect;
				_grid.ReadOnly = !view.OptionsBehavior.Editable;
				_grid.AutoSizeColumnsMode = view.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
				_grid.RowHeadersVisible = view.OptionsView.ShowIndicator;
				_grid.BorderStyle = view.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
				ApplyStyle(_grid.DefaultCellStyle, view.Appearance.Row);
				AppearanceObject selected = view.OptionsSelection.EnableAppearanceFocusedRow && view.Appearance.FocusedRow.Options.UseBackColor ? view.Appearance.FocusedRow : view.Appearance.SelectedRow;
				if (selected.Options.UseBackColor) _grid.DefaultCellStyle.SelectionBackColor = selected.BackColor;
				if (selected.Options.UseForeColor) _grid.DefaultCellStyle.SelectionForeColor = selected.ForeColor;
				if (view.Appearance.HeaderPanel.Options.UseBackColor || view.Appearance.HeaderPanel.Options.UseForeColor)
				{
					_grid.EnableHeadersVisualStyles = false;
					ApplyStyle(_grid.ColumnHeadersDefaultCellStyle, view.Appearance.HeaderPanel);
				}
				if (view.Appearance.HorzLine.Options.UseBackColor) _grid.GridColor = view.Appearance.HorzLine.BackColor;
				_footer.Visible = view.OptionsView.ShowFooter;
				BandedGridView banded = view as BandedGridView;
				_bandHeader.Visible = banded != null && banded.OptionsView.ShowBands && banded.Bands.Count > 0;
			}
			finally
			{
				_grid.ResumeLayout();
				_showing = false;
			}
			ShowFocus();
			ShowSelection();
			InvalidatePanels();
		}

		private static void ApplyStyle(DataGridViewCellStyle aStyle, AppearanceObject aAppearance)
		{
			if (aAppearance.Options.UseBackColor && !aAppearance.BackColor.IsEmpty) aStyle.BackColor = aAppearance.BackColor;
			if (aAppearance.Options.UseForeColor && !aAppearance.ForeColor.IsEmpty) aStyle.ForeColor = aAppearance.ForeColor;
			if (aAppearance.Options.UseFont && aAppearance.Font != null) aStyle.Font = aAppearance.Font;
		}

		private static DataGridViewContentAlignment ToAlignment(HorzAlignment aAlignment, DataGridViewContentAlignment aDefault)
		{
			return aAlignment == HorzAlignment.Near ? DataGridViewContentAlignment.MiddleLeft : aAlignment == HorzAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
				: aAlignment == HorzAlignment.Far ? DataGridViewContentAlignment.MiddleRight : aDefault;
		}

		private DataGridViewColumn CreateGridColumn(GridView aView, GridColumn aColumn)
		{
			RepositoryItem item = aColumn.ColumnEdit;
			DataGridViewColumn column;
			if (item is RepositoryItemCheckEdit || item == null && aColumn.ColumnType == typeof(bool)) column = new DataGridViewCheckBoxColumn();
			else if (item is RepositoryItemHyperLinkEdit) column = new DataGridViewLinkColumn { CellTemplate = new DataGridViewLinkCell { TrackVisitedState = false } };
			else column = new RepositoryItemColumn();
			column.Tag = aColumn;
			column.Name = aColumn.Name;
			column.DataPropertyName = aColumn.FieldName;
			column.HeaderText = aColumn.Caption;
			column.Width = Math.Max(column.MinimumWidth, aColumn.Width);
			column.SortMode = DataGridViewColumnSortMode.Automatic;
			column.ReadOnly = !aView.OptionsBehavior.Editable || aColumn.ReadOnly || item != null && item.ReadOnly;
			column.DefaultCellStyle.Alignment = ToAlignment(aColumn.AppearanceCell.TextOptions.HAlignment, DataGridViewContentAlignment.NotSet);
			column.HeaderCell.Style.Alignment = ToAlignment(aColumn.AppearanceHeader.TextOptions.HAlignment, DataGridViewContentAlignment.NotSet);
			ApplyStyle(column.DefaultCellStyle, aColumn.AppearanceCell);
			if (aColumn.SortOrder != Data.ColumnSortOrder.None)
				column.HeaderCell.SortGlyphDirection = aColumn.SortOrder == Data.ColumnSortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
			return column;
		}

		/// <summary>Puts the DataGridView's current cell on the view's focused row and column.</summary>
		internal void ShowFocus()
		{
			ColumnView view = ColumnView;
			if (_showing || view == null || _grid.Columns.Count == 0) return;
			int row = view.FocusedRowHandle;
			if (row < 0 || row >= _grid.Rows.Count) return;
			DataGridViewColumn column = _grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == view.FocusedColumn && c.Visible)
				?? _grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).FirstOrDefault();
			if (column == null || _grid.CurrentCell != null && _grid.CurrentCell.RowIndex == row && _grid.CurrentCell.ColumnIndex == column.Index) return;
			_showing = true;
			try { _grid.CurrentCell = _grid.Rows[row].Cells[column.Index]; }
			finally { _showing = false; }
		}

		/// <summary>Selects the DataGridView's rows the view has selected.</summary>
		internal void ShowSelection()
		{
			ColumnView view = ColumnView;
			if (_showing || view == null) return;
			HashSet<int> selection = new HashSet<int>(view.GetSelectedRows());
			_showing = true;
			try
			{
				foreach (DataGridViewRow row in _grid.Rows)
					if (row.Selected != selection.Contains(row.Index)) row.Selected = selection.Contains(row.Index);
			}
			finally { _showing = false; }
		}

		/// <summary>Scrolls the row into view.</summary>
		internal void ScrollTo(int aRowHandle)
		{
			if (aRowHandle >= 0 && aRowHandle < _grid.Rows.Count && _grid.Columns.Count > 0) _grid.FirstDisplayedScrollingRowIndex = aRowHandle;
		}

		/// <summary>Whether the row is on screen.</summary>
		internal bool IsRowDisplayed(int aRowHandle) { return aRowHandle >= 0 && aRowHandle < _grid.Rows.Count && _grid.Rows[aRowHandle].Displayed; }

		/// <summary>What is at <paramref name="aPoint"/> (coordinates of this control).</summary>
		internal GridHitInfo CalcHitInfo(Point aPoint)
		{
			DataGridView.HitTestInfo info = _grid.HitTest(aPoint.X - _grid.Left, aPoint.Y - _grid.Top);
			// Only data cells, row headers and column headers are told apart here. A point on the
			// footer, on a band header or on empty space gives None in this stub, whereas
			// DevExpress reports those areas with their own hit-test kinds.
			GridHitTest hitTest = info.Type == DataGridViewHitTestType.Cell ? GridHitTest.RowCell : info.Type == DataGridViewHitTestType.RowHeader ? GridHitTest.RowIndicator
				: info.Type == DataGridViewHitTestType.ColumnHeader ? GridHitTest.Column : GridHitTest.None;
			return new GridHitInfo(hitTest);
		}

		/// <summary>Repaints the footer and band header.</summary>
		internal void InvalidatePanels()
		{
			_footer.Invalidate();
			_bandHeader.Invalidate();
		}

		#endregion

		#region DataGridView events

		private void BoundList_ListChanged(object aSender, ListChangedEventArgs aEventArgs)
		{
			GridView view = View;
			if (view == null) return;
			if (aEventArgs.ListChangedType == ListChangedType.ItemAdded && view.OptionsNavigation.AutoFocusNewRow) view.FocusedRowHandle = aEventArgs.NewIndex;
			else if (!view.IsValidRowHandle(view.FocusedRowHandle)) view.ResetFocus();
			view.UpdateSummary();
		}

		private void Grid_CurrentCellChanged(object aSender, EventArgs aEventArgs)
		{
			ColumnView view = ColumnView;
			if (_showing || view == null || _grid.CurrentCell == null) return;
			view.SetFocusedRow(_grid.CurrentCell.RowIndex);
			view.SetFocusedColumn(_grid.Columns[_grid.CurrentCell.ColumnIndex].Tag as GridColumn);
		}

		private void CurrencyManager_CurrentChanged(object aSender, EventArgs aEventArgs)
		{
			ColumnView view = ColumnView;
			if (!_showing && view != null && _currencyManager.Position >= 0 && _currencyManager.Position < _grid.Rows.Count) view.SetFocusedRow(_currencyManager.Position);
		}

		private void Grid_SelectionChanged(object aSender, EventArgs aEventArgs)
		{
			ColumnView view = ColumnView;
			if (_showing || view == null || !_grid.MultiSelect) return;
			view.SetSelectionFromGrid(_grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index));
		}

		private void Grid_CellFormatting(object aSender, DataGridViewCellFormattingEventArgs aEventArgs)
		{
			GridView view = View;
			if (view == null || aEventArgs.RowIndex < 0 || aEventArgs.ColumnIndex < 0) return;
			GridColumn column = _grid.Columns[aEventArgs.ColumnIndex].Tag as GridColumn;
			if (column == null) return;
			if (_grid.Columns[aEventArgs.ColumnIndex] is RepositoryItemColumn)
			{
				aEventArgs.Value = ColumnView.FormatCell(column, aEventArgs.Value);
				aEventArgs.FormattingApplied = true;
			}
			AppearanceObject appearance = new AppearanceObject();
			appearance.Assign(column.AppearanceCell);
			foreach (StyleFormatCondition condition in view.FormatConditions)
				if ((condition.ApplyToRow || condition.Column == column) && condition.Column != null && condition.IsMet(view.GetRowCellValue(aEventArgs.RowIndex, condition.Column)))
					appearance.Assign(condition.Appearance);
			view.RaiseRowCellStyle(new RowCellStyleEventArgs(aEventArgs.RowIndex, column, appearance));
			if (!appearance.BackColor.IsEmpty && appearance.BackColor.A == 255) aEventArgs.CellStyle.BackColor = appearance.BackColor;
			if (!appearance.ForeColor.IsEmpty) aEventArgs.CellStyle.ForeColor = appearance.ForeColor;
		}

		private void Grid_CellValueChanged(object aSender, DataGridViewCellEventArgs aEventArgs)
		{
			GridView view = View;
			if (view == null || aEventArgs.ColumnIndex < 0) return;
			GridColumn column = _grid.Columns[aEventArgs.ColumnIndex].Tag as GridColumn;
			RepositoryItemCheckEdit checkItem = column == null ? null : column.ColumnEdit as RepositoryItemCheckEdit;
			if (checkItem != null) checkItem.RaiseCheckStateChanged(view);
			view.UpdateSummary();
		}

		private void Grid_CellMouseClick(object aSender, DataGridViewCellMouseEventArgs aEventArgs)
		{
			GridView view = View;
			if (view == null || aEventArgs.Button != MouseButtons.Right) return;
			if (aEventArgs.RowIndex >= 0) view.FocusedRowHandle = aEventArgs.RowIndex;
			view.RaiseShowGridMenu(new GridMenuEventArgs(aEventArgs.RowIndex < 0 ? GridMenuType.Column : GridMenuType.Row));
		}

		private void Grid_CellContentClick(object aSender, DataGridViewCellEventArgs aEventArgs)
		{
			if (aEventArgs.RowIndex < 0 || aEventArgs.ColumnIndex < 0) return;
			// Mono raises no CurrentCellDirtyStateChanged for a clicked check box: its value is committed here.
			if (_grid.CurrentCell is DataGridViewCheckBoxCell && _grid.IsCurrentCellInEditMode) _grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
			GridColumn column = _grid.Columns[aEventArgs.ColumnIndex].Tag as GridColumn;
			RepositoryItemHyperLinkEdit link = column == null ? null : column.ColumnEdit as RepositoryItemHyperLinkEdit;
			if (link != null) link.RaiseClick(MainView);
		}

		private void Grid_Sorted(object aSender, EventArgs aEventArgs)
		{
			ColumnView view = ColumnView;
			if (view == null) return;
			foreach (GridColumn column in view.Columns) column.SetSortOrder(Data.ColumnSortOrder.None, -1);
			GridColumn sorted = _grid.SortedColumn == null ? null : _grid.SortedColumn.Tag as GridColumn;
			// Only one column is ever marked as sorted here, at sort index 0, because the
			// DataGridView sorts by a single column. DevExpress grid views can sort by several
			// columns at once, each with its own sort index.
			if (sorted != null) sorted.SetSortOrder(_grid.SortOrder == SortOrder.Descending ? Data.ColumnSortOrder.Descending : Data.ColumnSortOrder.Ascending, 0);
			if (_grid.CurrentCell != null) view.SetFocusedRow(_grid.CurrentCell.RowIndex);
		}

		/// <summary>Takes the column order and widths the user set.</summary>
		private void TakeColumnLayout()
		{
			InvalidatePanels();
			if (_showing) return;
			foreach (DataGridViewColumn column in _grid.Columns)
			{
				GridColumn gridColumn = column.Tag as GridColumn;
				if (gridColumn != null) gridColumn.SetShownLayout(column.DisplayIndex, column.Width);
			}
		}

		#endregion

		#region Footer and band header

		private void Footer_Paint(object aSender, PaintEventArgs aEventArgs)
		{
			GridView view = View;
			if (view == null) return;
			RowObjectCustomDrawEventArgs footer = new RowObjectCustomDrawEventArgs(aEventArgs.Graphics, _footer.ClientRectangle);
			view.RaiseCustomDrawFooter(footer);
			if (!footer.Handled) view.Appearance.FooterPanel.FillBackground(aEventArgs.Graphics, _footer.ClientRectangle, SystemColors.Control);
			foreach (DataGridViewColumn column in _grid.Columns)
			{
				GridColumn gridColumn = column.Tag as GridColumn;
				Rectangle shown = _grid.GetColumnDisplayRectangle(column.Index, false);
				if (gridColumn == null || shown.Width <= 0) continue;
				Rectangle bounds = new Rectangle(shown.X, 2, shown.Width, _footer.Height - 4);
				GridSummaryItem item = gridColumn.SummaryItem;
				FooterCellInfoArgs info = new FooterCellInfoArgs { Graphics = aEventArgs.Graphics, Bounds = bounds };
				info.DisplayText = item.SummaryType == Data.SummaryItemType.None ? string.Empty : item.GetDisplayText(item.SummaryValue, false);
				info.Appearance.Assign(view.Appearance.FooterPanel);
				info.Appearance.TextOptions.HAlignment = gridColumn.AppearanceCell.TextOptions.HAlignment;
				FooterCellCustomDrawEventArgs cell = new FooterCellCustomDrawEventArgs(aEventArgs.Graphics, bounds, info, _painter);
				view.RaiseCustomDrawFooterCell(cell);
				if (!cell.Handled) _painter.DrawObject(info);
			}
		}

		private void BandHeader_Paint(object aSender, PaintEventArgs aEventArgs)
		{
			BandedGridView view = _mainView as BandedGridView;
			if (view == null) return;
			view.Appearance.BandPanelBackground.FillBackground(aEventArgs.Graphics, _bandHeader.ClientRectangle, SystemColors.Control);
			foreach (GridBand band in view.Bands)
			{
				Rectangle bounds = Rectangle.Empty;
				foreach (DataGridViewColumn column in _grid.Columns)
				{
					BandedGridColumn gridColumn = column.Tag as BandedGridColumn;
					Rectangle shown = _grid.GetColumnDisplayRectangle(column.Index, false);
					if (gridColumn == null || gridColumn.OwnerBand != band || shown.Width <= 0) continue;
					shown = new Rectangle(shown.X, 0, shown.Width, _bandHeader.Height);
					bounds = bounds.IsEmpty ? shown : Rectangle.Union(bounds, shown);
				}
				if (bounds.IsEmpty) continue;
				ObjectInfoArgs info = new ObjectInfoArgs { Graphics = aEventArgs.Graphics, Bounds = bounds, DisplayText = band.Caption };
				info.Appearance.Assign(view.Appearance.BandPanel);
				info.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
				_painter.DrawObject(info);
				aEventArgs.Graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			}
		}

		#endregion

		#region IPrintable

		/// <summary>Keeps the print options edited in <see cref="PropertyEditorControl"/>.</summary>
		public void AcceptChanges()
		{
			GridView view = View;
			if (view == null || _printOptionsEdited == null) return;
			view.OptionsPrint.EnableAppearanceEvenRow = _printOptionsEdited.EnableAppearanceEvenRow;
			view.OptionsPrint.PrintBandHeader = _printOptionsEdited.PrintBandHeader;
			view.OptionsPrint.PrintHorzLines = _printOptionsEdited.PrintHorzLines;
			view.OptionsPrint.PrintVertLines = _printOptionsEdited.PrintVertLines;
			view.OptionsPrint.UsePrintStyles = _printOptionsEdited.UsePrintStyles;
		}

		/// <summary>Whether print options can be edited.</summary>
		public bool HasPropertyEditor() { return View != null; }

		/// <summary>An editor of a copy of the print options (kept by <see cref="AcceptChanges"/>).</summary>
		public UserControl PropertyEditorControl
		{
			get
			{
				GridOptionsPrint options = View.OptionsPrint;
				_printOptionsEdited = new GridOptionsPrint
				{
					EnableAppearanceEvenRow = options.EnableAppearanceEvenRow, PrintBandHeader = options.PrintBandHeader,
					PrintHorzLines = options.PrintHorzLines, PrintVertLines = options.PrintVertLines, UsePrintStyles = options.UsePrintStyles
				};
				UserControl editor = new UserControl { Size = new Size(300, 240) };
				editor.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = _printOptionsEdited, ToolbarVisible = false });
				return editor;
			}
		}

		void IPrintContent.GetTable(out string[] aHeaders, out List<string[]> aRows)
		{
			aHeaders = new string[0];
			aRows = new List<string[]>();
			if (_mainView != null) _mainView.GetTable(out aHeaders, out aRows, true);
		}

		#endregion

		void ISupportInitialize.BeginInit() { BeginUpdate(); }
		void ISupportInitialize.EndInit() { EndUpdate(); }

		/// <summary>Notes the disposal and stops listening to the data source.</summary>
		protected override void Dispose(bool disposing)
		{
			GridDisposing = true;
			if (disposing && _boundList != null) _boundList.ListChanged -= BoundList_ListChanged;
			if (disposing && _currencyManager != null) _currencyManager.CurrentChanged -= CurrencyManager_CurrentChanged;
			base.Dispose(disposing);
		}

		/// <summary>The DataGridView of the grid.</summary>
		private sealed class GridDataView : DataGridView
		{
			public GridDataView() { DoubleBuffered = true; }
		}

		private sealed class DoubleBufferedPanel : Panel
		{
			public DoubleBufferedPanel() { DoubleBuffered = true; ResizeRedraw = true; }
		}
	}

	/// <summary>A DataGridView column whose cells are edited with the grid column's repository item editor.</summary>
	internal sealed class RepositoryItemColumn : DataGridViewColumn
	{
		public RepositoryItemColumn() : base(new RepositoryItemCell()) { }
	}

	/// <summary>A cell that shows its formatted text and is edited with the grid column's repository item editor (a text editor by default).</summary>
	internal sealed class RepositoryItemCell : DataGridViewCell
	{
		private static readonly RepositoryItemTextEdit _defaultItem = new RepositoryItemTextEdit();

		public override Type EditType { get { return typeof(RepositoryItemEditingControl); } }
		public override Type FormattedValueType { get { return typeof(string); } }

		/// <summary>A typed character (not with Alt or Ctrl) starts editing when the grid edits on a keystroke.</summary>
		public override bool KeyEntersEditMode(KeyEventArgs e)
		{
			bool typed = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.Z || e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.Divide || e.KeyCode >= Keys.OemSemicolon && e.KeyCode <= Keys.OemBackslash || e.KeyCode == Keys.Space;
			return typed && !e.Alt && !e.Control && DataGridView != null && (DataGridView.EditMode == DataGridViewEditMode.EditOnKeystroke || DataGridView.EditMode == DataGridViewEditMode.EditOnKeystrokeOrF2);
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			RepositoryItemEditingControl host = DataGridView.EditingControl as RepositoryItemEditingControl;
			GridColumn column = OwningColumn.Tag as GridColumn;
			object value = GetValue(rowIndex);
			if (host != null) host.Start(column != null && column.ColumnEdit != null ? column.ColumnEdit : _defaultItem, value is DBNull ? null : value);
		}

		/// <summary>Hides the editing control when editing ends.</summary>
		public override void DetachEditingControl()
		{
			base.DetachEditingControl();
			Control editingControl = DataGridView == null ? null : DataGridView.EditingControl;
			if (editingControl != null) editingControl.Visible = false;
		}

		/// <summary>The in-place editor's value, validated by the view's ValidatingEditor (which may replace it), as a value of the column.</summary>
		public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
		{
			RepositoryItemEditingControl host = DataGridView == null ? null : DataGridView.EditingControl as RepositoryItemEditingControl;
			BaseContainerValidateEditorEventArgs args = new BaseContainerValidateEditorEventArgs(host == null || host.Editor == null ? formattedValue : host.Editor.EditValue);
			GridControl grid = DataGridView == null ? null : DataGridView.Parent as GridControl;
			if (grid != null) grid.ValidateEditorValue(args);
			if (!args.Valid) throw new FormatException("Invalid value");
			object value = args.Value;
			string text = value as string;
			if (value == null || text != null && text.Length == 0 && ValueType != typeof(string)) return DBNull.Value;
			if (ValueType == null || ValueType == typeof(object) || ValueType.IsInstanceOfType(value)) return value;
			if (text != null) return base.ParseFormattedValue(text, cellStyle, formattedValueTypeConverter, valueTypeConverter);
			return Convert.ChangeType(value, Nullable.GetUnderlyingType(ValueType) ?? ValueType);
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue,
			string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			bool selected = (cellState & DataGridViewElementStates.Selected) != 0;
			Rectangle inner = new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Width - 1, cellBounds.Height - 1);
			if ((paintParts & DataGridViewPaintParts.Background) != 0)
				using (Brush brush = new SolidBrush(selected ? cellStyle.SelectionBackColor : cellStyle.BackColor)) graphics.FillRectangle(brush, inner);
			if ((paintParts & DataGridViewPaintParts.Border) != 0) PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
			if ((paintParts & DataGridViewPaintParts.ContentForeground) == 0 || IsInEditMode) return;
			DataGridViewContentAlignment alignment = cellStyle.Alignment;
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine
				| (alignment == DataGridViewContentAlignment.MiddleRight || alignment == DataGridViewContentAlignment.TopRight || alignment == DataGridViewContentAlignment.BottomRight ? TextFormatFlags.Right
				: alignment == DataGridViewContentAlignment.MiddleCenter || alignment == DataGridViewContentAlignment.TopCenter || alignment == DataGridViewContentAlignment.BottomCenter ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
			inner.Inflate(-2, 0);
			TextRenderer.DrawText(graphics, formattedValue as string, cellStyle.Font, inner, selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor, flags);
		}
	}

	/// <summary>The editing control of a <see cref="RepositoryItemCell"/>: hosts an editor created from the repository item.</summary>
	internal sealed class RepositoryItemEditingControl : Panel, IDataGridViewEditingControl
	{
		private bool _starting, _changed;

		internal BaseEdit Editor { get; private set; }

		/// <summary>Shows an editor of <paramref name="aItem"/> holding <paramref name="aValue"/>.</summary>
		internal void Start(RepositoryItem aItem, object aValue)
		{
			if (Editor == null || Editor.Properties != aItem)
			{
				if (Editor != null) { Controls.Remove(Editor); Editor.Dispose(); }
				Editor = aItem.CreateEditor();
				Editor.Dock = DockStyle.Fill;
				Editor.EditValueChanged += delegate
				{
					if (_starting) return;
					_changed = true;
					if (EditingControlDataGridView != null) EditingControlDataGridView.NotifyCurrentCellDirty(true);
				};
				Controls.Add(Editor);
			}
			Visible = true;
			_starting = true;
			try { Editor.EditValue = aValue; }
			finally { _starting = false; }
			_changed = false;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (Editor != null) Editor.Focus();
		}

		/// <summary>Hands a key the DataGridView passes on to the editing control (Mono does so with the key that starts the edit) to the editor's inner control.</summary>
		protected override void WndProc(ref Message m)
		{
			if ((m.Msg == 0x100 || m.Msg == 0x102) && Editor != null && Editor.Inner.IsHandleCreated)	// WM_KEYDOWN, WM_CHAR
				_wndProc.Invoke(Editor.Inner, new object[] { Message.Create(Editor.Inner.Handle, m.Msg, m.WParam, m.LParam) });
			else base.WndProc(ref m);
		}

		private static readonly System.Reflection.MethodInfo _wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

		public DataGridView EditingControlDataGridView { get; set; }
		public object EditingControlFormattedValue { get { return Editor == null ? string.Empty : Editor.Text; } set { } }
		public int EditingControlRowIndex { get; set; }
		public bool EditingControlValueChanged { get { return _changed; } set { _changed = value; } }
		public Cursor EditingPanelCursor { get { return Cursors.Default; } }
		public bool RepositionEditingControlOnValueChange { get { return false; } }

		public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) { Font = dataGridViewCellStyle.Font; }

		public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down: case Keys.Home: case Keys.End: return true;
				default: return !dataGridViewWantsInputKey;
			}
		}

		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) { return EditingControlFormattedValue; }

		/// <summary>Gives the editor's inner control the focus (the typed keys go there) and selects its text.</summary>
		public void PrepareEditingControlForEdit(bool selectAll)
		{
			Editor.Inner.Focus();
			TextEdit textEdit = Editor as TextEdit;
			if (selectAll && textEdit != null) textEdit.SelectAll();
		}
	}
}
