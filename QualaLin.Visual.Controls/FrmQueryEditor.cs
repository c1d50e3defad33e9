using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls {
	/// <summary>
	/// Query window: the query text and its parameters above, the rows the query returns below.
	/// Edit changes a layout definition's query; View runs free queries on a session.
	/// </summary>
	public class FrmQueryEditor : QualaLinForm {

		#region Member Definitions

		private DatabaseSession _databaseSession;
		private TextBox _txtQuery;
		private DataGridView _gridParameters;
		private DataGridView _gridResult;
		private DataTable _parameters;

		#endregion

		#region Construction

		private FrmQueryEditor(DatabaseSession aDatabaseSession, string aQuery, LayoutQueryParameterCollection aParameters, bool aIsEdit) {
			_databaseSession = aDatabaseSession;

			QualaLinHeader header = new QualaLinHeader();
			header.Caption = "Query Editor";
			header.Description = aIsEdit ? "Edit the query statement and its parameter values." : "Run a query against the database.";

			_txtQuery = new TextBox();
			_txtQuery.Multiline = true;
			_txtQuery.ScrollBars = ScrollBars.Both;
			_txtQuery.WordWrap = false;
			_txtQuery.Font = new Font(FontFamily.GenericMonospace, 9F);
			_txtQuery.Dock = DockStyle.Fill;
			_txtQuery.Text = aQuery;

			// Parameters are edited in a table of name and value; the names are fixed.
			_parameters = new DataTable("Parameters");
			_parameters.Columns.Add("ParameterName", typeof(string)).ReadOnly = true;
			_parameters.Columns.Add("ParameterValue", typeof(string));
			if (aParameters != null)
				foreach (LayoutQueryParameter parameter in aParameters)
					_parameters.Rows.Add(parameter.ParameterName, parameter.ParameterValue);
			_gridParameters = CreateGrid(_parameters);
			_gridParameters.Dock = DockStyle.Right;
			_gridParameters.Width = 220;
			_gridParameters.Visible = _parameters.Rows.Count > 0;

			_gridResult = CreateGrid(null);
			_gridResult.Dock = DockStyle.Fill;
			_gridResult.ReadOnly = true;

			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			split.Orientation = Orientation.Horizontal;
			split.Panel1.Controls.Add(_txtQuery);
			split.Panel1.Controls.Add(_gridParameters);
			split.Panel2.Controls.Add(_gridResult);

			QualaLinFooter footer = new QualaLinFooter();
			footer.IsInfoButtonVisible = false;
			QualaLinButton btnRun = new QualaLinButton();
			btnRun.Text = "Run";
			btnRun.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			btnRun.Location = new Point(12, 7);
			btnRun.Enabled = _databaseSession != null;
			btnRun.Click += new EventHandler(btnRun_Click);
			footer.Controls.Add(btnRun);

			ClientSize = new Size(640, 480);
			// The footer takes the form's width first: the buttons below keep their distance to its right edge.
			footer.Width = ClientSize.Width;
			int buttonLeft = footer.Width - 12;
			foreach (QualaLinButtonStyle kind in aIsEdit ? new QualaLinButtonStyle[] { QualaLinButtonStyle.Cancel, QualaLinButtonStyle.Ok } : new QualaLinButtonStyle[] { QualaLinButtonStyle.Close }) {
				QualaLinButton button = new QualaLinButton();
				button.Kind = kind;
				button.DialogResult = kind == QualaLinButtonStyle.Ok ? DialogResult.OK : DialogResult.Cancel;
				buttonLeft -= button.Width;
				button.Location = new Point(buttonLeft, 7);
				buttonLeft -= 6;
				footer.Controls.Add(button);
				if (kind == QualaLinButtonStyle.Ok) AcceptButton = button;
				else CancelButton = button;
			}

			Controls.Add(split);
			Controls.Add(header);
			Controls.Add(footer);
			split.SplitterDistance = 150;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			Text = "Query Editor";
		}

		private static DataGridView CreateGrid(DataTable aDataSource) {
			DataGridView grid = new DataGridView();
			grid.AllowUserToAddRows = false;
			grid.AllowUserToDeleteRows = false;
			grid.BackgroundColor = AppController.Appearance.Colors.ControlBackGround;
			grid.RowHeadersVisible = false;
			grid.DataSource = aDataSource;
			return grid;
		}

		#endregion

		#region Public Members

		/// <summary>
		/// Edits the layout definition's query statement and the parameter values. Returns true
		/// when the user confirmed with OK; the changes are written back only then.
		/// </summary>
		public static bool Edit(Control aOwnerControl, ref LayoutDefinition aLayoutDefinition, ref LayoutQueryParameterCollection aLayoutQueryParameters) {
			using (FrmQueryEditor form = new FrmQueryEditor(aLayoutDefinition.EntitySession as DatabaseSession, aLayoutDefinition.QueryStatement, aLayoutQueryParameters, true)) {
				if (form.ShowDialog(aOwnerControl) != DialogResult.OK)
					return false;
				aLayoutDefinition.QueryStatement = form._txtQuery.Text;
				form.ApplyParameterValues(aLayoutQueryParameters);
				return true;
			}
		}

		/// <summary>
		/// Opens the query window on the session with a starting query; the user can change and
		/// run queries until the window is closed.
		/// </summary>
		public static void View(Control aOwnerControl, DatabaseSession aDatabaseSession, string aQuery) {
			using (FrmQueryEditor form = new FrmQueryEditor(aDatabaseSession, aQuery, null, false))
				form.ShowDialog(aOwnerControl);
		}

		#endregion

		#region Internal Stuff

		private void ApplyParameterValues(LayoutQueryParameterCollection aLayoutQueryParameters) {
			_gridParameters.EndEdit();
			foreach (DataRow row in _parameters.Rows)
				aLayoutQueryParameters[(string)row["ParameterName"]].ParameterValue = row["ParameterValue"] == DBNull.Value ? null : (string)row["ParameterValue"];
		}

		/// <summary>
		/// Runs the query text with the parameter values (passed as input strings, as the layout
		/// adapter passes them) and shows the first result table.
		/// </summary>
		private void btnRun_Click(object sender, EventArgs e) {
			_gridParameters.EndEdit();
			DbAccessBase dbAccess = _databaseSession.GetDbAccessObject(true);
			foreach (DataRow row in _parameters.Rows)
				dbAccess.SetParameter((string)row["ParameterName"], DbType.String, row["ParameterValue"], ParameterDirection.Input);
			DataSet result = dbAccess.ExecuteDataSet(CommandType.Text, _txtQuery.Text);
			_gridResult.DataSource = result.Tables.Count > 0 ? result.Tables[0] : null;
		}

		#endregion
	}
}
