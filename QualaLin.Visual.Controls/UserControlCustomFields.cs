using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls {
	/// <summary>
	/// Lists the custom (calculated) columns of a grid layout and adds, edits and removes them
	/// through FrmCustomFieldEdit. It works on a copy of the given table, which Columns returns.
	/// </summary>
	public class UserControlCustomFields : QualaLinUserControl {

		#region Member Definitions

		private DataTable _columns;
		private NameValueCollection _columnsAvailable;
		private DataGridView _grid;

		#endregion

		#region Construction

		public UserControlCustomFields() {
			_grid = new DataGridView();
			_grid.Dock = DockStyle.Fill;
			_grid.AutoGenerateColumns = false;
			_grid.AllowUserToAddRows = false;
			_grid.AllowUserToDeleteRows = false;
			_grid.ReadOnly = true;
			_grid.MultiSelect = false;
			_grid.RowHeadersVisible = false;
			_grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			_grid.BackgroundColor = AppController.Appearance.Colors.ControlBackGround;
			_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			AddGridColumn("Name", "Field Name");
			AddGridColumn("ShortCaption", "Caption");
			AddGridColumn("FieldExpression", "Expression");
			_grid.Columns.Add(new DataGridViewCheckBoxColumn() { DataPropertyName = "IsVisible", HeaderText = "Visible", FillWeight = 30 });
			_grid.CellDoubleClick += delegate { EditCurrent(); };

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Right;
			buttons.FlowDirection = FlowDirection.TopDown;
			buttons.Width = 92;
			buttons.Padding = new Padding(3, 6, 3, 3);
			buttons.Controls.Add(CreateButton("Add", delegate { AddNew(); }));
			buttons.Controls.Add(CreateButton("Edit", delegate { EditCurrent(); }));
			buttons.Controls.Add(CreateButton("Remove", delegate { RemoveCurrent(); }));

			Controls.Add(_grid);
			Controls.Add(buttons);
		}

		private void AddGridColumn(string aFieldName, string aHeaderText) {
			_grid.Columns.Add(new DataGridViewTextBoxColumn() { DataPropertyName = aFieldName, HeaderText = aHeaderText });
		}

		private static QualaLinButton CreateButton(string aText, EventHandler aClick) {
			QualaLinButton button = new QualaLinButton();
			button.Text = aText;
			button.Click += aClick;
			return button;
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Field name and caption of the grid's columns, offered for use in expressions.
		/// </summary>
		public NameValueCollection ColumnsAvailable {
			get { return _columnsAvailable; }
		}

		/// <summary>
		/// The edited custom columns table.
		/// </summary>
		public DataTable Columns {
			get { return _columns; }
		}

		/// <summary>
		/// Shows a copy of the custom columns in dependency order, optionally only the visible ones
		/// and only those matching aRowFilter (empty for all).
		/// </summary>
		public void Initialize(DataTable aCustomColumns, NameValueCollection aAvailableColumns, bool aIsShowVisibleFieldsOnly, string aRowFilter) {
			_columns = aCustomColumns.Copy();
			_columnsAvailable = aAvailableColumns;
			_columns.DefaultView.Sort = "DependencyOrder, Name";
			string rowFilter = aIsShowVisibleFieldsOnly ? "IsVisible = true" : string.Empty;
			if (!string.IsNullOrEmpty(aRowFilter))
				rowFilter = rowFilter.Length == 0 ? aRowFilter : string.Format("({0}) AND ({1})", rowFilter, aRowFilter);
			_columns.DefaultView.RowFilter = rowFilter;
			// Bound to the table itself, so the grid and FrmCustomFieldEdit (which shares this
			// BindingContext) use the same CurrencyManager and edit the same current row.
			_grid.DataSource = _columns;
		}

		#endregion

		#region Internal Stuff

		private CurrencyManager CurrencyManager {
			get { return (CurrencyManager)BindingContext[_columns]; }
		}

		private void AddNew() {
			if (_columns == null) return;
			CurrencyManager.AddNew();
			// Defaults that every column needs when the grid layout applies it.
			DataRowView newRow = (DataRowView)CurrencyManager.Current;
			newRow["IsVisible"] = true;
			newRow["DependencyOrder"] = 0;
			newRow["FieldTypeId"] = (int)FieldTypeEnum.FreeText;
			newRow["FormatTypeId"] = (int)FormatTypeEnum.Normal;
			newRow["SummaryItemTypeId"] = (int)SummaryItemEnum.None;
			newRow["HorizontalAlignmentId"] = (int)HorizontalAlignmentTypeEnum.Near;
			// Cancel in the edit form cancels the edit, which drops the new row again.
			FrmCustomFieldEdit.ShowForm(this, newRow.Row, this);
		}

		private void EditCurrent() {
			if (_columns == null || CurrencyManager.Position < 0) return;
			FrmCustomFieldEdit.ShowForm(this, ((DataRowView)CurrencyManager.Current).Row, this);
		}

		private void RemoveCurrent() {
			if (_columns == null || CurrencyManager.Position < 0) return;
			if (AppController.MessageBox.ShowQuestion("Remove the selected custom column?") == QualaLinDialogResult.Yes)
				CurrencyManager.RemoveAt(CurrencyManager.Position);
		}

		#endregion
	}
}
