using System.Windows.Forms;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
    /// <summary>
    /// A utility class that validates layout schema used by layout manager.
    /// </summary>
    public class LayoutSchemaValidator
    {
        private const int LAYOUTMANAGER_TABLE_COUNT = 3;
        private static StringManager _stringManager;

        /// <summary>
        /// Constructs an instance of LayoutSchemaValidator.
        /// </summary>
        public LayoutSchemaValidator()
        {
        }

        private static StringManager StringManager
        {
            get
            {
                // The string manager is created on first use and shared by all static members.
                if (_stringManager == null)
                    _stringManager = new StringManager(new LayoutSchemaValidator());
                return _stringManager;
            }
        }

        /// <summary>
        /// Indicates if database has layout schema created and is valid.
        /// </summary>
        /// <param name="aServerName">The database server name.</param>
        /// <param name="aDatabaseName">The database name.</param>
        /// <returns>true if valid schema exists, otherwise false.</returns>
        public static bool IsLayoutSchemaValidOnDatabase(string aServerName, string aDatabaseName)
        {
            bool isLayoutSchemaCreated;
            // The quiet check passes no owner window and no prompt, so it never shows a dialog or
            // creates tables.
            return IsLayoutSchemaValidOnDatabase(aServerName, aDatabaseName, null, false, out isLayoutSchemaCreated);
        }

        /// <summary>
        /// Indicates if database has layout schema created and is valid.
        /// </summary>
        /// <param name="aServerName">The database server name.</param>
        /// <param name="aDatabaseName">The database name.</param>
        /// <param name="aWindow">The owner window for displaying modal dialog.</param>
        /// <param name="aIsPromptToCreateSchema">Indicates prompting to create schema if schema does not exist.</param>
        /// <param name="aIsLayoutSchemaCreated">Indicates if the schema is created.</param>
        /// <returns>true if valid schema exists, otherwise false.</returns>
        public static bool IsLayoutSchemaValidOnDatabase(string aServerName, string aDatabaseName, IWin32Window aWindow, bool aIsPromptToCreateSchema, out  bool aIsLayoutSchemaCreated)
        {
            // The out value is set first so every return path leaves it defined; it becomes true
            // only after the script succeeds.
            aIsLayoutSchemaCreated = false;
            string connectionString = StringManager.Format("ConnectionTemplate", aServerName, aDatabaseName);
            DatabaseSession session = new DatabaseSession(connectionString);
            try
            {
                if (!IsAllLayoutTablesExist(session))
                {
                    QualaLinDialogResult dialogResult = QualaLinDialogResult.No;
                    if (aIsPromptToCreateSchema)
                    {
                        dialogResult = AppController.MessageBox.ShowQuestion(StringManager.Format("Message.CreateLayoutTablesPrompt", aDatabaseName));
                    }
                    // Without a prompt the result stays No, so a missing schema returns false and
                    // nothing is created.
                    if (dialogResult == QualaLinDialogResult.Yes)
                    {
                        if (CreateLayoutTables(session))
                        {
                            AppController.MessageBox.ShowInformation(StringManager.Format("Message.LayoutTablesCreated", aDatabaseName));
                            aIsLayoutSchemaCreated = true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            finally
            {
                // The finally block disposes the session on every path, including the early return
                // of false and any exception from the table check.
                if (session != null)
                    session.Dispose();
            }
            return true;
        }

        private static bool IsAllLayoutTablesExist(DatabaseSession aSession)
        {
            string query = StringManager.GetString("SQL.CheckLayoutTables");
            // The scalar from the check query is cast straight to int, so the query must return an
            // integer count.
            int tableCount = (int)aSession.GetDbAccessObject(true).ExecuteScalar(CommandType.Text, query);
            
            // The check passes only on an exact match of three tables; a partial schema with fewer
            // counts as missing.
            return tableCount == LAYOUTMANAGER_TABLE_COUNT;
        }

        private static bool CreateLayoutTables(DatabaseSession aSession)
        {
            try
            {
                // The setup script is read from an embedded resource rather than from the string
                // table used for the check query.
                string query = StringManager.GetManifestResourceString("Schema.CreateTables.sql");
                aSession.GetDbAccessObject(true).ExecuteNonQuery(CommandType.Text, query);
                return true;
            }
            catch (System.Exception exception)
            {
                // Any failure while running the setup script is logged and swallowed, so the
                // caller only sees false.
                AppController.Log.WriteException(exception);
            }
            return false;
        }
    }
}
