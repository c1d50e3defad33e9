/*
 * Copies layout definitions from a source server and database to a destination server and
 * database. Showing calls Initialize, which reads a session and preselected entities from
 * Parameters and fills the four lookups. Source lookup changes reload the grid: GetData opens a
 * fresh SourceSession and adds an IsMigrate column, and AfterRefreshData re-ticks the preselected
 * rows. The Migrate button checks the selections and copies each ticked row into the destination,
 * matched by Name, ApplicationName and LayoutVersion, then saves deployment info on the source
 * set. _sourceLayoutDefinitions is shared by the grid handlers and the migration, and Unloading
 * closes SourceSession.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;

using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.Utils;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.Visual.Controls;
using QualaLin.BusinessObjects.General;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
	public partial class PucLayoutMigration : PluggableUserControlBase
	{
		#region Private constant definitions
		/// <summary>
		/// App setting key for a semicolon-separated server list; the same list fills both the
		/// source and destination server lookups.
		/// </summary>
		private const string DESTINATION_SERVERS = "Migrate.DestinationServers";
		private const string DEFAULT_DESTINATION_SERVER = "Migrate.DefaultDestinationServer";
		#endregion

		#region Private fields for properties

		/// <summary>
		/// Created in Initialize; both connection string properties and the migration messages read
		/// it, so they work only after Initialize.
		/// </summary>
		private StringManager _stringManager;
		/// <summary>
		/// First initialization parameter; its connection string supplies the initial server and
		/// database, and it also initializes the grid.
		/// </summary>
		private DatabaseSession _initialSourceSession;
		/// <summary>
		/// Lazy caches for InitialSourceServer and InitialSourceDatabase; null means the connection
		/// string has not been parsed yet.
		/// </summary>
		private string _initialSourceServer;
		private string _initialSourceDatabase;
		/// <summary>
		/// Second initialization parameter; these entities are matched to grid rows by Id and
		/// ticked for migration.
		/// </summary>
		private Entity[] _selectedLayoutDefinitions;
		private DatabaseSession _sourceSession;
		/// <summary>
		/// Set only in GetData; holds the rows the grid shows, which SelectAll,
		/// MarkSelectedLayoutDefinitions and the migration read.
		/// </summary>
		private LayoutDefinitionSet _sourceLayoutDefinitions;

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region Public Constructor

		public PucLayoutMigration()
		{
			InitializeComponent();
		}

		#endregion

		#region Private Configuration Properties

		/// <summary>
		/// Splits the setting on ';', so "A;B" yields two names, "A" and "B".
		/// </summary>
		private string[] DestinationServerNames { get { return AppController.AppSettings[DESTINATION_SERVERS].Split(';'); } }

		private string DefaultDestinationServer { get { return AppController.AppSettings[DEFAULT_DESTINATION_SERVER]; } }

		#endregion

		#region Private Destination Properties

		private string DestinationServer
		{
			get
			{
				// A null EditValue becomes an empty string, so the Length checks below never see
				// null.
				return (lkpDestinationServer.EditValue == null) ? String.Empty : lkpDestinationServer.EditValue.ToString();
			}
		}

		private string DestinationDatabase
		{
			get
			{
				return (lkpDestinationDatabase.EditValue == null) ? String.Empty : lkpDestinationDatabase.EditValue.ToString();
			}
		}

		private bool IsDestinationValid
		{
			get
			{
				return (DestinationServer.Length > 0) && (DestinationDatabase.Length > 0);
			}
		}

		private string DestinationConnectionString
		{
			get
			{
				// Fills the "ConnectionTemplate" string resource with the destination server, then
				// the destination database.
				return _stringManager.Format("ConnectionTemplate", DestinationServer, DestinationDatabase);
			}
		}
		#endregion

		#region Private Source Properties

		private string[] SourceServerNames { get { return DestinationServerNames; } }

		private string SourceServer
		{
			get
			{
				return (lkpSourceServer.EditValue == null) ? String.Empty : lkpSourceServer.EditValue.ToString();
			}
		}

		private string SourceDatabase
		{
			get
			{
				return (lkpSourceDatabase.EditValue == null) ? String.Empty : lkpSourceDatabase.EditValue.ToString();
			}
		}

		private bool IsSourceValid
		{
			get
			{
				return (SourceServer.Length > 0) && (SourceDatabase.Length > 0);
			}
		}

		private string SourceConnectionString
		{
			get
			{
				return _stringManager.Format("ConnectionTemplate", SourceServer, SourceDatabase);
			}
		}
		#endregion

		#region Initial Source Properties

		private string InitialSourceServer
		{
			get
			{
				if (_initialSourceServer == null)
				{
					// Parsed at most once; after that the cached value is returned.
					ConnectionStringParser connectionParser = new ConnectionStringParser(_initialSourceSession.ConnectionString);
					_initialSourceServer = connectionParser["Data Source"];
				}
				return _initialSourceServer;
			}
		}

		private string InitialSourceDatabase
		{
			get
			{
				if (_initialSourceDatabase == null)
				{
					ConnectionStringParser connectionParser = new ConnectionStringParser(_initialSourceSession.ConnectionString);
					// Uses the "Database" key when the parser returns null for "Initial Catalog".
					_initialSourceDatabase = connectionParser["Initial Catalog"] ?? connectionParser["Database"];
				}
				return _initialSourceDatabase;
			}
		}

		#endregion

		#region SourceSession Property

		private DatabaseSession SourceSession
		{
			get
			{
				// Opened lazily from the current source lookups; GetData sets this to null first,
				// so each load uses the current selection.
				if (_sourceSession == null)
					_sourceSession = new DatabaseSession(SourceConnectionString);
				return _sourceSession;
			}
			set
			{
				// The setter closes the previous session before replacing it; assigning null is
				// how the handlers discard it.
				if (_sourceSession != null)
					_sourceSession.Close();
				_sourceSession = value;
			}
		}
		#endregion

		#region Private methods

		// Initialize the form before it shows.
		private void Initialize()
		{
			// Parameters must be an object array of exactly two items, a DatabaseSession and then
			// an Entity array; anything else throws.
			object[] initializationParameters = (object[])Parameters;

			if ((initializationParameters != null) && (initializationParameters.GetLength(0) == 2))
			{
				_initialSourceSession = (DatabaseSession)initializationParameters[0];
				_selectedLayoutDefinitions = (Entity[])initializationParameters[1];
			}
			else
				throw new ApplicationException("Incorrect initialization parameters in PucLayoutMigration.");

			_stringManager = new StringManager(this);

			// Initialize the layout definitions grid.
			gridLayoutDefinitions.Initialize(AppHost, _initialSourceSession);
			gridLayoutDefinitions.GridLayoutXml = _stringManager.GetManifestResourceString(@"Layouts.Migration.MigrationGridLayout.xml");

			// Server and databases
			PopulateSourceServers();
			PopulateSourceDatabases();
			PopulateDestinationServers();
			PopulateDestinationDatabases();

			// Application.
			txtApplicationName.Text = AppController.ActiveApplication.Name;
		}

		// Populate the source server lookup entries.
		private void PopulateSourceServers()
		{
			DataTable serversTable = new DataTable();
			serversTable.Columns.Add("Name", typeof(string));
			foreach (String serverName in SourceServerNames)
				serversTable.LoadDataRow(new Object[] { serverName }, true);

			lkpSourceServer.Properties.DataSource = serversTable;
			// Setting EditValue goes through the changing handler; at this point SourceDatabase is
			// still empty, so IsSourceValid is false and the value is accepted.
			lkpSourceServer.EditValue = InitialSourceServer;
		}

		// Populate the source database lookup entries.
		private void PopulateSourceDatabases()
		{
			// The database list is read from the currently selected source server, then the
			// initial database is preselected.
			using (SchemaServer schemaServer = new SchemaServer(SourceServer))
			{
				lkpSourceDatabase.Properties.DataSource = schemaServer.Databases;
				lkpSourceDatabase.EditValue = InitialSourceDatabase;
			}
		}

		// Populate the destination server lookup entries.
		private void PopulateDestinationServers()
		{
			DataTable serversTable = new DataTable();
			serversTable.Columns.Add("Name", typeof(string));
			foreach (String serverName in DestinationServerNames)
				serversTable.LoadDataRow(new Object[] { serverName }, true);

			lkpDestinationServer.Properties.DataSource = serversTable;
			lkpDestinationServer.EditValue = DefaultDestinationServer;
		}

		// Populate the destination database lookup entries.
		private void PopulateDestinationDatabases()
		{
			SchemaServer schemaServer = new SchemaServer(DestinationServer);
			try
			{
				lkpDestinationDatabase.Properties.DataSource = schemaServer.Databases;
				// The destination database is preselected only when the initial source database
				// name has a valid layout schema on the destination server; otherwise the lookup
				// keeps its value.
				if (LayoutSchemaValidator.IsLayoutSchemaValidOnDatabase(DestinationServer, InitialSourceDatabase))
				{
					lkpDestinationDatabase.EditValue = InitialSourceDatabase;
				}
			}
			finally
			{
				if (schemaServer != null)
					schemaServer.Dispose();
			}
		}

		#endregion

		#region Event handlers

		// Initialize the form when it shows.
		private void PucLayoutMigration_Showing(Object aSender)
		{
			// Runs on every Showing event, so the lookups and caches are refilled each time.
			Initialize();
		}

		// Deinitialize the form when it unloads.
		private void PucLayoutMigration_Unloading(Object aSender)
		{
			SourceSession = null;
		}

		#endregion

		#region Event handlers for Layout Definition Grid

		// Fetches the data for the Layout Definitions grid
		private void gridLayoutDefinitions_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
		{
			// Assigning null closes the previous session, so the getter opens a new one for the
			// source currently selected.
			SourceSession = null;
			LayoutDefinitionManager definitionManager = new LayoutDefinitionManager(SourceSession);
			EntitySet definitionSet = definitionManager.GetAll();
			// Adds the IsMigrate column, which holds the per-row ticks read by the migration
			// filter.
			definitionSet.AddColumn("IsMigrate", typeof(Boolean));
			aEventArgs.EntitySet = _sourceLayoutDefinitions = (LayoutDefinitionSet)definitionSet;
		}

		// After refreshing the grid, check any Layout Definitions we need to.
		private void gridLayoutDefinitions_AfterRefreshData(object aSender)
		{
			// Clears every tick, then re-ticks the passed entities only while the source still
			// equals the initial one, because those entities came from that database.
			SelectAll(false);
			if ((SourceServer == InitialSourceServer) && (SourceDatabase == InitialSourceDatabase))
				MarkSelectedLayoutDefinitions();
		}

		// Mark the LayoutDefinitions in the grid that have been passed to this form.
		private void MarkSelectedLayoutDefinitions()
		{
			foreach (Entity selectedDefinition in _selectedLayoutDefinitions)
			{
				// Looks the row up by Id; an entity with no matching row is skipped.
				Entity layoutDefinition = _sourceLayoutDefinitions.FindByKey("Id", selectedDefinition["Id"]);
				if (layoutDefinition != null)
					layoutDefinition["IsMigrate"] = true;
			}
		}

		// Check all items.
		private void barButtonSelectAll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SelectAll(true);
		}

		// Check no items.
		private void barButtonSelectNone_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			SelectAll(false);
		}

		// Check all if Yes, uncheck all if False.
		private void SelectAll(bool aIsSelectAll)
		{
			foreach (LayoutDefinition definition in _sourceLayoutDefinitions)
				definition["IsMigrate"] = aIsSelectAll;
		}

		#endregion

		#region Event handlers for Source UI

		// Validate the source server.
		private void lkpSourceServer_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// Convert.ToString turns a null NewValue into an empty string; the current database is
			// paired with the new server.
			e.Cancel = !IsSourceLayoutSchemaValid(Convert.ToString(e.NewValue), SourceDatabase);
		}

		// Validate the source database.
		private void lkpSourceDatabase_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			e.Cancel = !IsSourceLayoutSchemaValid(SourceServer, Convert.ToString(e.NewValue));
		}

		// Check if the given source server and database has a valid Layout schema.
		private bool IsSourceLayoutSchemaValid(string aServer, string aDatabase)
		{
			// Checks only when the current source selection is already complete, so while the
			// database is empty any value passes; on failure it shows a message and the change is
			// cancelled.
			if (IsSourceValid && !LayoutSchemaValidator.IsLayoutSchemaValidOnDatabase(aServer, aDatabase))
			{
				AppController.MessageBox.ShowInformation(String.Format("Layout tables do not exist on source database {0}.{1}.", aServer, aDatabase));
				return false;
			}
			return true;
		}

		// Populate the source databases when the source server changes
		private void lkpSourceServer_EditValueChanged(object sender, EventArgs e)
		{
			PopulateSourceDatabases();
			RefreshGridLayouts();
		}

		// Refresh the gird.
		private void lkpSourceDatabase_EditValueChanged(object sender, EventArgs e)
		{
			RefreshGridLayouts();
		}

		// Populate the destination databases when the destination server changes
		private void lkpDestinationServer_EditValueChanged(object sender, EventArgs e)
		{
			PopulateDestinationDatabases();
		}

		// Refresh if source is valid.
		private void RefreshGridLayouts()
		{
			// The grid reloads only when both source server and database are set.
			if (IsSourceValid)
				gridLayoutDefinitions.RefreshData();
		}
		#endregion

		#region Event handlers for Destination UI

		// Validate the destination server.
		private void lkpDestinationServer_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			e.Cancel = !IsDestinationLayoutSchemaValid(Convert.ToString(e.NewValue), DestinationDatabase);
		}

		// Validate the destination database.
		private void lkpDestinationDatabase_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			e.Cancel = !IsDestinationLayoutSchemaValid(DestinationServer, Convert.ToString(e.NewValue));
		}

		// Check if the given destination server and database has a valid Layout schema.
		private bool IsDestinationLayoutSchemaValid(string aServer, string aDatabase)
		{
			// Only verify if both server and database are valid.
			if ((aServer.Length == 0) || (aDatabase.Length == 0))
				return true;

			bool isSchemaValid;

			// A false result cancels the pending destination change.
			return LayoutSchemaValidator.IsLayoutSchemaValidOnDatabase(aServer, aDatabase, this, true, out isSchemaValid);
		}
		#endregion

		#region Event handlers for command buttons

		// Perform the Migrate commend.
		private void btnMigrate_Click(object sender, EventArgs e)
		{
			// The control closes with OK only when migration succeeds; otherwise it stays open for
			// correction.
			if (MigrateSelectedDefintions())
				Close(DialogResult.OK);
		}

		// Migrate all Layout Definitions selected with the IsMigrate flag.
		private bool MigrateSelectedDefintions()
		{
			bool isMigrated = false;

			// Checks run in order: source complete, destination complete, then source and
			// destination not the same pair.
			if (!IsSourceValid)
				AppController.MessageBox.ShowWarning("Source is not valid.");
			else if (!IsDestinationValid)
				AppController.MessageBox.ShowWarning("Destination is not valid.");
			else if ((SourceServer == DestinationServer) && (SourceDatabase == DestinationDatabase))
				AppController.MessageBox.ShowWarning("Source and Destination must be different.");
			else
			{
				// Captures ticked rows sorted by Name before CancelChanges, because the ticks are
				// pending edits that CancelChanges discards.
				Entity[] sourceEntities = _sourceLayoutDefinitions.GetEntities("IsMigrate = 1", "Name");
				_sourceLayoutDefinitions.CancelChanges();

				if (sourceEntities.GetLength(0) == 0)
					AppController.MessageBox.ShowWarning("No Layout Definitions are selected for migration. Please select at least one.");
				else
					isMigrated = MigrateDefinitions(_sourceLayoutDefinitions, sourceEntities, DestinationConnectionString);
			}

			return isMigrated;
		}

		// Migrate the selected Layout Definitions.
		private bool MigrateDefinitions(EntitySet aSourceEntitySet, Entity[] aSelectedSourceEntities, string aDestinationConnectionString)
		{
			string resultMessage;
			int resultCount = 0;
			try
			{
				// Open the destination database session.
				using (DatabaseSession destinationSession = new DatabaseSession(aDestinationConnectionString))
				{
					LayoutDefinitionManager destinationDefinitionManager = new LayoutDefinitionManager(destinationSession);

					foreach (LayoutDefinition sourceDefinition in aSelectedSourceEntities)
					{
						// The match uses the application name from the text box, not the source
						// definition's, so an edited name targets other destination rows.
						LayoutDefinition destinationDefinition = (LayoutDefinition)destinationDefinitionManager.GetByKeys(
							new String[] { "Name", "ApplicationName", "LayoutVersion" },
							new Object[] { sourceDefinition.Name, txtApplicationName.Text, sourceDefinition.LayoutVersion });

						// No match yields a new blank entity, so nothing is overwritten.
						if (destinationDefinition == null)
							destinationDefinition = (LayoutDefinition)destinationDefinitionManager.BlankEntity;
						else
						{
							// Unless overwrite is ticked, each existing match asks: Cancel stops
							// the loop, No skips this definition, Yes overwrites it.
							if (!chkOverwriteDefinitions.Checked)
							{
								QualaLinDialogResult dialogResult = AppController.MessageBox.ShowQuestionCancellable(
									_stringManager.Format("Message.ConfirmDefinitionMigrate", destinationDefinition.Name));
								if (dialogResult == QualaLinDialogResult.Cancel)
									break;
								if (dialogResult == QualaLinDialogResult.No)
									continue;
							}
						}

						// Copies the source first, then sets ApplicationName so the text box value
						// wins over the copied one, then saves this one definition.
						destinationDefinition.CopyFrom(sourceDefinition);
						destinationDefinition.ApplicationName = txtApplicationName.Text;
						destinationDefinition.EntitySet.PersistChanges();
						// A failed save is reported and not counted; the loop goes on with the
						// next definition.
						if (destinationDefinition.HasErrors)
							AppController.MessageBox.ShowWarning(destinationDefinition.GetErrorsMessage());
						else
						{
							// Records deployment on the source row; it is saved later in one batch
							// with the rest of the source set.
							sourceDefinition.UpdateDeploymentInfo();
							resultCount++;
						}
					}
				}

				// Source changes are saved only if at least one definition migrated; save errors
				// are thrown to the catch below.
				if (resultCount > 0)
				{
					aSourceEntitySet.PersistChanges(true);
					if (aSourceEntitySet.HasErrors)
						throw new ApplicationException(aSourceEntitySet.GetErrorsMessage());
				}

				// Reports the count and returns true even when it is zero, e.g. three ticked, one
				// skipped with No and two failing saves gives 0 and still closes.
				AppController.MessageBox.ShowInformation(_stringManager.Format("Message.DefinitionsMigrated", resultCount, DestinationDatabase, DestinationServer));

				return true;
			}
			catch (Exception anException)
			{
				// Any exception is logged and shown, and false keeps the control open.
				resultMessage = _stringManager.Format("Message.MigrateFailed", DestinationDatabase, DestinationServer, anException.Message);
				AppController.Log.WriteException(anException);
				AppController.MessageBox.ShowWarning(resultMessage);
			}
			return false;
		}
		#endregion
	}
}
