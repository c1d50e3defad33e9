using System;
using System.Diagnostics;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Collections;
using System.Globalization;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Support
{
    /// <summary>Base class for accessing databases</summary>
    /// <remarks>Base implementation supports SqlClient, but allows for Converting it to Oracle by extending this class in a special Oracle Data access class</remarks>
    public abstract class DbAccessBase : IDisposable
    {
        /// <summary>Provides the share of the connection / command timeout above which slow connections and queries are logged</summary>
        private const double TIMEOUT_NOTIFICATION_THRESHOLD_RATIO = (double).1;
        
        /// <summary>Provides a reference to the database provider assembly. Used to create Connection. DataAdapter and Command objects of a proper DB provider type. </summary>
        private Assembly _providerAssembly;
        
        /// <summary>Provides a reference to a database connection object</summary>
        private object _connectionObject;
        
        /// <summary>Provides a reference to a database command object</summary>
        private object _commandObject;
        
        /// <summary>Provides a reference to a database data adapter object</summary>
        private DataAdapter _dataAdapter;
        
        /// <summary>Provides array list of parameters defined for the command for use in parameterized queries</summary>
        private ArrayList _parameters = new ArrayList();

        /// <summary>Indicates the current value of the execution timeout</summary>
        private int _commandTimeoutSeconds;
        /// <summary>Holds the default execution timeout</summary>
        private int _defaultCommandTimeoutSeconds;
        
        /// <summary>Provides a handle to the transaction to use when executing SQL commands</summary>
        private IDbTransaction _transaction;
        
        /// <summary>Indicates if the connection should be automatically closed whenever command execution is completed</summary>
        private bool _isAutoCloseConnection;

        /// <summary>Holds a reference to the connection as IDbConnection interface</summary>
        public IDbConnection _dbConnectionInterface;

        /// <summary>Holds a reference to the result of a Select operation represented by a data set</summary>
        private DataSet _dataSet;

        /// <summary>Indicates if the data set returned by an object should be allowed to be updated</summary>
        private bool _isDataSetUpdateable;

        /// <summary>Holds a method defined behavior delegate to update identity field of a newly inserted row</summary>
        protected UpdateIdentityFieldsOfInsertedRowDelegate UpdateIdentityFieldsOfInsertedRowDelegate = null;

        /// <summary>Indicates an entityset (business domain object instance) we Persist is for</summary>
        protected object EntitySet = null;

        /// <summary>Operation type constants</summary>
        enum DatabaseOperation
        {
            ExecuteReader = 0,
            ExecuteNonQuery = 1,
            ExecuteScalar = 2,
            ExecuteDataSet = 3
        }

        /// <summary>Indicates if the object has already been disposed</summary>
        private bool _isDisposed = false;

        /// <summary>Provides a handle on a stack of command states that were in effect when Persisted. As a result this will assure that commands by an inner persist call are all executed prior to Dispose has a chance to perform a cleanup</summary>
        private Stack _commandStack = new Stack();

        /// <summary>Constructs new database access object on default connection</summary>
        public DbAccessBase(bool aIsAutoCloseConnection)
        {
            _isAutoCloseConnection = aIsAutoCloseConnection;
            // The default timeout is read from the provider's own command, so creating this object
            // loads the provider assembly and creates the connection and command.
            _defaultCommandTimeoutSeconds = DbCommandInterface.CommandTimeout;
            _commandTimeoutSeconds = _defaultCommandTimeoutSeconds;
        }

        /// <summary>Constructs new database access object on existing connection</summary>
        public DbAccessBase(object aConnectionObject, bool aIsAutoCloseConnection)
        {
            // A connection passed in here becomes owned by this object: Dispose(true) disposes it.
            _connectionObject = aConnectionObject;
            _isAutoCloseConnection = aIsAutoCloseConnection;
            _defaultCommandTimeoutSeconds = DbCommandInterface.CommandTimeout;
            _commandTimeoutSeconds = _defaultCommandTimeoutSeconds;
        }

        /// <summary>Provide a reference to database specific database provider's assembly</summary>
        /// <remarks>This method enables access to Connection, Command and DataAdapter classes which have to be specific to the data access bits. Instanciated types are determined by AssemblyName, ConnectionType, CommandType and DataAdapterType properties</remarks>
        private System.Reflection.Assembly ProviderAssembly
        {
            get
            {
                // The provider assembly is loaded by name once and then cached.
                if (_providerAssembly == null)
                {
                    //  Dynamically load the provider's assembly if that has not been done yet
                    //
                    _providerAssembly = System.Reflection.Assembly.Load(AssemblyName);
                }
                //  Return a reference to a Provider Assembly
                return _providerAssembly;
            }
        }

        /// <summary>Provides access to database connection object</summary>
        public object ConnectionObject
        {
            get
            {
                // ConnectionType is resolved inside the provider assembly named by AssemblyName.
                if (_connectionObject == null)
                {
                    //  If connection has not yet been initialized dynamically create a new connection
                    _connectionObject = Utils.CreateInstance(ProviderAssembly.GetType(ConnectionType));
                }
                //  Return the existing connection
                return _connectionObject;
            }
        }

        /// <summary>Provides access to command object</summary>
        private object CommandObject
        {
            get {
                // A single command is created from the connection and reused by every operation,
                // so each call overwrites its type, text, transaction and parameters.
                if (_commandObject == null)
                {
                    //  Command has not yet been created so just let IDbConnection create one for us
                    _commandObject = DbConnectionInterface.CreateCommand();
                }
                //  Return command handle
                return _commandObject; 
            }
        }

        /// <summary>Provides access to database data adapter object</summary>
        private DataAdapter DataAdapter
        {
            get
            {
                if (_dataAdapter == null)
                {
                    //  If data adapter has not yet been initialized dynamically create a new data adapter
                    _dataAdapter = (DataAdapter)Utils.CreateInstance(ProviderAssembly.GetType(DataAdapterType));
                }

                //  Return data adapter handle
                return _dataAdapter;
            }
        }

        /// <summary>Provides access to Default Command Timeout value provided by the underlying command object</summary>
        private int DefaultCommandTimeoutSeconds
        {
            get { return _defaultCommandTimeoutSeconds; }
        }

        /// <summary>Performs all generic actions required to perform specific database operation</summary>
        /// <param name="aDatabaseOperation">Indicates which database operation to perform</param>
        /// <param name="aCommandType">Indicates a CommandType to be used by the command object</param>
        /// <param name="aCommandText">Indicates the CommandText to be executed by the command object</param>
        /// <param name="aCommandBehavior">Indicates command behavior usually ignored by all commands except ExecuteReader</param>
        /// <param name="aCommandTimeoutSeconds">Indicates the execution timeout value to use for the command</param>
        /// <param name="aIsLogErrors">Indicates if errors should be logged automatically</param>
        /// <returns>Returns object that represents the result of an operation</returns>
        /// <remarks>Operation type is represented by an enumeration that provides allowed operations constant</remarks>
        private object PerformDatabaseOperation(DatabaseOperation aDatabaseOperation, CommandType aCommandType, string aCommandText, CommandBehavior aCommandBehavior, int aCommandTimeoutSeconds, bool aIsLogErrors)
        {
            //  Since the same timeout can be used by multiple sessions we'll store the prior timeout value
            //
            int oldCommandTimeoutSeconds = this.CommandTimeoutSeconds;
            //  Store the new timeout value to use it while current command is being executed
            //
            this.CommandTimeoutSeconds = aCommandTimeoutSeconds;

            string connectionErrorMessage = null;
            long connectionTimeElapsed = 0;
            // The threshold is 10% of the connection timeout, in milliseconds. For example,
            // ConnectionTimeout 15 s gives 15 × 0.1 × 1000 = 1500 ms, so a setup slower than 1.5 s
            // is logged as slow.
            long connectionTimeExpected = Convert.ToInt64(this.DbConnectionInterface.ConnectionTimeout * TIMEOUT_NOTIFICATION_THRESHOLD_RATIO * (double)1000);
            //  If Connection Threshold is zero we might have not properly connected so let's set a large enough value so that the server can failover on us
            //
            if (connectionTimeExpected == 0)
            {
                // A zero threshold would mark every connection slow and would also divide by zero
                // in the logged ratio, so 100 ms is used instead.
                connectionTimeExpected = 100;
            }

            string queryErrorMessage = null;
            long queryTimeElapsed = 0;
            // A command timeout of 0 means no limit, so Int64.MaxValue keeps such queries from
            // ever being logged as slow. Otherwise, 30 s gives 30 × 0.1 × 1000 = 3000 ms.
            long queryTimeExpected = this.CommandTimeoutSeconds == 0 ? Int64.MaxValue : Convert.ToInt64(this.CommandTimeoutSeconds * TIMEOUT_NOTIFICATION_THRESHOLD_RATIO * (double)1000);

            object operationResult = null;

            // The first measured span covers opening the connection, setting command text and
            // transaction, and attaching parameters, not only the connect itself.
            Stopwatch stpw = Stopwatch.StartNew();
            try
            {
                try
                {
                    //  Create a command / data adapter and their helper objects
                    //
                    this.SetupHelperObjects(aCommandType, aCommandText);
                }
                catch
                {
                    //  We no longer have any notion of being able to connect to the server
                    connectionErrorMessage = "Database Server - Connection Failure";
                    // Rethrowing keeps the original exception. The finally still records the
                    // elapsed time, and the outer finally writes the failure to the log before the
                    // exception leaves.
                    throw;
                }
                finally
                {
                    //  Measure how long it took to setup the connection 
                    //
                    connectionTimeElapsed = stpw.ElapsedMilliseconds;
                    //  If connection time is above the allowed limit log a perfomance problem
                    //
                    if (aIsLogErrors && connectionErrorMessage == null && connectionTimeElapsed > connectionTimeExpected)
                    {
                        // A slow message is set only when no failure message exists, so a failure
                        // is never overwritten by "Slow".
                        connectionErrorMessage = "Database Server - Connection Slow";
                    }
                }

                // The stopwatch restarts here so the query time excludes connection setup.
                stpw.Reset();
                stpw.Start();
                try
                {
                    //  Perform the requested database operation
                    //
                    switch (aDatabaseOperation)
                    {
                        case DatabaseOperation.ExecuteReader:
                            operationResult = this.DbCommandInterface.ExecuteReader(aCommandBehavior);
                            break;

                        case DatabaseOperation.ExecuteNonQuery:
                            operationResult = this.DbCommandInterface.ExecuteNonQuery();
                            break;

                        case DatabaseOperation.ExecuteScalar:
                            operationResult = this.DbCommandInterface.ExecuteScalar();
                            break;

                        case DatabaseOperation.ExecuteDataSet:
                            // The adapter reuses the one shared command object, so its
                            // SelectCommand carries the same text, parameters and transaction just
                            // set up.
                            this.DbDataAdapterInterface.SelectCommand = this.DbCommandInterface;
                            //  We always produce updateable command by forcing retrieval of the primary key or unique identifier from the database
                            //  which in case of a failure to persist will raise an exception back to the client
                            this.DbDataAdapterInterface.MissingSchemaAction = this._isDataSetUpdateable ? MissingSchemaAction.AddWithKey : MissingSchemaAction.Add;
                            // Fill returns the number of rows added or refreshed. It comes back
                            // boxed as an int, which the log below unboxes as "Rows retrieved".
                            operationResult = this.DbDataAdapterInterface.Fill(this._dataSet);
                            break;

                        default:
                            // This is reachable only with a value outside the four defined
                            // operations.
                            throw new ApplicationException(string.Format("Database operation {0} not supported.", aDatabaseOperation));
                    }
                }
                catch
                {
                    queryErrorMessage = "Database Server - Query Failure";
                    throw;
                }
                finally
                {
                    //  Measure morw how long sql query took to execute
                    //
                    queryTimeElapsed = stpw.ElapsedMilliseconds;
                    //  If query execution time is above the allowed limit log a perfomance problem
                    //
                    if (aIsLogErrors && queryErrorMessage == null && queryTimeElapsed > queryTimeExpected)
                    {
                        queryErrorMessage = "Database Server - Query Slow";
                    }
                }

                // The result is returned from inside the try; the outer finally then logs and
                // restores CommandTimeoutSeconds.
                return operationResult;
            }
            finally
            {
                // This finally also runs after the return above, so logging and the timeout
                // restore happen on success and on failure.
                stpw.Stop();

                //  Put some preformance diagnostics data in the log so they are graved on the disk before continuing
                //
                if ((connectionErrorMessage != null || queryErrorMessage != null) && aIsLogErrors)
                {
                    bool hasConnectionTimedOut = connectionErrorMessage != null;
                    // When both messages are set, the connection message wins. If setup failed,
                    // the query times stay 0. Ratios are elapsed over expected: a 4500 ms query
                    // against 3000 ms logs 4.50 / 3.00 = 150.0%, and "{0:000.0%}" shows 0.25 as
                    // 025.0%.
                    AppController.Log.WriteError(string.Format("Connection time - Actual (msec) / Expected (msec) : {1:N0} / {2:N0} = {3:0.0%}{0}Query execution time - Actual (sec) / Expected (sec) : {4:N2} / {5:N2} = {6:0.0%}{0}{7}SQL:{0}{8}", Environment.NewLine, connectionTimeElapsed, connectionTimeExpected
                        ,(double)connectionTimeElapsed / (double)connectionTimeExpected , (double)queryTimeElapsed / (double)1000, (double)queryTimeExpected / (double)1000, (double)queryTimeElapsed / (double)queryTimeExpected
                        ,(aDatabaseOperation == DatabaseOperation.ExecuteDataSet && operationResult != null) ? string.Format("Rows retrieved: {1}{0}", Environment.NewLine, (int)operationResult) : string.Empty
                        , aCommandText), hasConnectionTimedOut ? connectionErrorMessage : queryErrorMessage, hasConnectionTimedOut ? string.Format("{0:N0} msec", connectionTimeElapsed) : string.Format("{0:N2} sec", ((double)queryTimeElapsed / (double)1000)), string.Format("{0:000.0%}", hasConnectionTimedOut ? (double)connectionTimeElapsed / (double)connectionTimeExpected : (double)queryTimeElapsed / (double)queryTimeExpected));
                }

                //  Put commandTimeout back to normal
                //
                this.CommandTimeoutSeconds = oldCommandTimeoutSeconds;

                //  A reader still needs the open connection, so only other operations close it here
                //
                if (aDatabaseOperation != DatabaseOperation.ExecuteReader)
                {
                    this.CloseConnectionIfNecessary();
                }
            }
        }

        /// <summary>Performs ExecuteReader database operation as specified by its arguments</summary>
        /// <returns>Returns a handle on IDataReadr object for retrieval of individual rows</returns>
        /// <remarks>Do not forget to Dispose this object as explained in its remarks sectoin</remarks>
        public IDataReader DoExecuteReader(CommandType aCommandType, string aCommandText, CommandBehavior aCommandBehavior, int aCommandTimeoutSeconds)
        {
            // The returned reader depends on the shared command and open connection, so another
            // execution on this object should wait until the reader is closed.
            return (IDataReader)this.PerformDatabaseOperation(DatabaseOperation.ExecuteReader, aCommandType, aCommandText, aCommandBehavior, aCommandTimeoutSeconds, true);
        }

        /// <summary>Performs ExecuteNonQuery database operation as specified by its arguments</summary>
        /// <returns>Returns a count of rows affected by the operation</returns>
        public int DoExecuteNonQuery(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds, bool aIsLogErrors)
        {
            // The boxed affected-row count is unboxed here; with SET NOCOUNT ON, SQL Server
            // returns -1.
            return (int)this.PerformDatabaseOperation(DatabaseOperation.ExecuteNonQuery, aCommandType, aCommandText, CommandBehavior.Default, aCommandTimeoutSeconds, aIsLogErrors);
        }

        /// <summary>Performs ExecuteScalar database operation as specified by its arguments</summary>
        /// <returns>Returns object that represents a result of the operation contained in the first row and column of the result</returns>
        /// <remarks>If more than one row or more than one column are retrieved the rest of the result is simply discarded</remarks>
        private object DoExecuteScalar(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds)
        {
            return this.PerformDatabaseOperation(DatabaseOperation.ExecuteScalar, aCommandType, aCommandText, CommandBehavior.Default, aCommandTimeoutSeconds, true);
        }

        /// <summary>Performs ExecuteDataSet database operation as specified by its arguments</summary>
        /// <returns>Doesn't return anything back, instead expects aDataSet object to be a reference to data set that gets filled with data read from the database</returns>
        private void DoExecuteDataSet(CommandType aCommandType, string aCommandText, DataSet aDataSet, bool aIsDataSetUpdateable, int aCommandTimeoutSeconds)
        {
            // These fields are read by PerformDatabaseOperation and remain set after the call.
            this._dataSet = aDataSet;
            this._isDataSetUpdateable = aIsDataSetUpdateable;
            this.PerformDatabaseOperation(DatabaseOperation.ExecuteDataSet, aCommandType, aCommandText, CommandBehavior.Default, aCommandTimeoutSeconds, true);
        }

        /// <summary>Provides access to database command object</summary>
        protected object Command
        {
            get { return this.CommandObject; }
        }

        /// <summary>Provides a handle on database command interface of a Command encapsulated by the data access object</summary>
        protected IDbCommand DbCommandInterface
        {
            get { return (IDbCommand)CommandObject; }
        }

        /// <summary>Provides a handle on database adapter as IDbDataAdapter interface</summary>
        protected IDbDataAdapter DbDataAdapterInterface
        {
            // DataAdapter does not itself implement IDbDataAdapter, so the cast goes through
            // object and fails at run time if the provider's adapter type lacks the interface.
            get { return (IDbDataAdapter)(object)DataAdapter; }
        }

        /// <summary>Allows providers to clear the connection pool of existing connections</summary>
        internal virtual void ClearConnectionPool()
        {
        }

        /// <summary>Provides a handle on database adapter as DbDataAdapter</summary>
        protected DbDataAdapter DbDataAdapter
        {
            get
            {
                // Update and ContinueUpdateOnError need DbDataAdapter; other adapter types throw
                // here.
                if ((this.DataAdapter is DbDataAdapter) == false)
                {
                    throw new ApplicationException("Operation is not allowed as the DataAdapter does not support DbDataAdapter interface.");
                }
                else
                {
                    return (DbDataAdapter)(object)DataAdapter;
                }
            }
        }

        /// <summary>Setups helper objects to use for query execution</summary>
        private void SetupHelperObjects(CommandType aCommandType, string aCommandText)
        {
            // The connection is opened before the command is configured; PerformDatabaseOperation
            // closes it again on an auto-close object, except after ExecuteReader.
            this.OpenConnectionIfNecessary();
            //  Setup command for its CommandType, CommandText and Parameters
            //
            this.DbCommandInterface.CommandType = aCommandType;
            // A positive timeout is passed on; zero keeps the provider's own, as in DbCommandInfo.
            if (this.CommandTimeoutSeconds > 0)
                this.DbCommandInterface.CommandTimeout = this.CommandTimeoutSeconds;
            // The transaction is attached on every setup, so setting Transaction to null detaches
            // later commands from it.
            this.DbCommandInterface.CommandText = aCommandText;
            //  Attach Transaction
            //
            this.DbCommandInterface.Transaction = this._transaction;
            //  Attach Parameter objects as defined by the caller
            //
            this.AttachParameters();

        }

        /// <summary>Conditionally opens underlying connection if it hasn't been already opened</summary>
        private void OpenConnectionIfNecessary()
        {
            // Any state other than Open, such as Closed or Broken, leads to an Open call.
            if (this.DbConnectionInterface.State != ConnectionState.Open)
            {
                this.DbConnectionInterface.Open();
            }
        }

        /// <summary>Clears the parameters defined for the command</summary>
        public void ClearParameters()
        {
            // This clears only the pending list. The command's own parameters, including output
            // values from the last execution, stay readable through GetParameterValue until the
            // next execution rebuilds them.
            _parameters.Clear();
        }

        /// <summary>Adds parameters on an as needed basis</summary>
        private void AttachParameters()
        {
            //  Clear any duplicate parameters definition
            //
            this.DbCommandInterface.Parameters.Clear();
            // The command's parameter collection is rebuilt from the pending list on every
            // execution. Pending parameters stay in place until ClearParameters or SetParameters,
            // so later calls reuse them.
            foreach (DataParameter dataParameter in this._parameters)
            {
                //  Create a new parameter object from the DataParameter object
                //
                IDbDataParameter dataParameterInterface = this.DbCommandInterface.CreateParameter();
                //  Set its parameter name
                //
                dataParameterInterface.ParameterName = dataParameter.ParameterName;
                //  Set DbType
                //
                dataParameterInterface.DbType = dataParameter.DbType;
                //  Set parameter direction for the rest of the fields
                //  which are relevant to the parameter's direction
                //
                dataParameterInterface.Direction = dataParameter.Direction;
                //  Set precision and scale which are relevant to number and double values
                //
                dataParameterInterface.Precision = dataParameter.Precision;
                dataParameterInterface.Scale = dataParameter.Scale;
                //  Set Parameter Size
                //
                dataParameterInterface.Size = dataParameter.Size;

                //  Set parameter value taking spesific types into account
                //
                if (dataParameterInterface.DbType == System.Data.DbType.DateTime && dataParameter.Direction == System.Data.ParameterDirection.Output && !(dataParameter.Value is DateTime))
                {
                    //  An output-only parameter carries no input date
                    dataParameterInterface.Value = DBNull.Value;
                }
                else if (dataParameterInterface.DbType == System.Data.DbType.DateTime)
                {
                    // For DbType.DateTime the value must be a DateTime; a null or DBNull value
                    // throws InvalidCastException on this cast, except for output-only parameters.
                    DateTime parameterValue = (DateTime)dataParameter.Value;
                    // Zero ticks is DateTime.MinValue, which is sent as DBNull.
                    if (parameterValue.Ticks == 0)
                    {
                        //  Allow a value of 1/1/0001 12:00 to be written to the database as a NULL
                        dataParameterInterface.Value = DBNull.Value;
                    }
                    else
                    {
                        dataParameterInterface.Value = dataParameter.Value;
                    }
                }
                else
                {
                    //  Simply set parameter value as is
                    dataParameterInterface.Value = dataParameter.Value;
                }
                
                //  Make sure input / output parameters without a value are assigned DBNull
                if (dataParameterInterface.Direction == System.Data.ParameterDirection.InputOutput && dataParameterInterface.Value == null)
                {
                    // Only InputOutput parameters with a null value are turned into DBNull; Input
                    // and Output parameters keep null as given.
                    dataParameterInterface.Value = System.DBNull.Value;
                }
                //  Add the parameter to underlying command object
                //
                this.DbCommandInterface.Parameters.Add(dataParameterInterface);
            }
        }

        /// <summary>Provides access to connection as IDbConnection interface</summary>
        public IDbConnection DbConnectionInterface
        {
            get
            {
                // This caches an interface view of the same object ConnectionObject returns.
                if (this._dbConnectionInterface == null)
                {
                    this._dbConnectionInterface = (IDbConnection)ConnectionObject;
                }

                return this._dbConnectionInterface;
            }
        }

        /// <summary>Provides access to database query execution timeout</summary>
        public int CommandTimeoutSeconds
        {
            get { return this._commandTimeoutSeconds; }
            set
            {
                //  Timeout value of -1 means we keep using current timeout and that tells us to do nothing
                //  If value different than -1 is passed set timeout to that value passed
                if (value != -1)
                {
                    // -1 keeps the current value. 0 is stored and means no limit as far as
                    // slow-query logging goes; other negative values are stored as given.
                    this._commandTimeoutSeconds = value;
                }
            }
        }

        /// <summary>Provides access to Transaction</summary>
        public IDbTransaction Transaction
        {
            get { return this._transaction; }
            set { this._transaction = value; }
        }

        /// <summary>Provides access to IsInTransaction property indicating if data acces object is currently participating in transaction scope</summary>
        public bool IsInTransaction
        {
            get { return this._transaction != null; }
        }

        /// <summary>Provides access to Connection AutoClose property iunidicating if we close the connection after each command execution</summary>
        public bool IsAutoCloseConnection
        {
            get { return this._isAutoCloseConnection; }
        }

        /// <summary>Conditionally closes underlying connection if it hasn't been already closed</summary>
        /// <remarks>IdDataReader keeps a reference to a connection and depends on connection being open. As a result we cannot close connection when not needed. Instead we have to rely on DataReader getting closed before we attempt to reopen another one</remarks>
        private void CloseConnectionIfNecessary()
        {
            //  Close connection if all of the following conditions are met
            //
            //  IsAutoCloseConnection setting is ON
            //  Underlying connection is open
            //  Access Object is not in Transaction
            //  Access Object is not running in persistence mode
            //
            if (this.IsAutoCloseConnection && this.DbConnectionInterface.State == ConnectionState.Open && this.IsInTransaction == false && this.IsPersisting == false)
            {
                // The connection is never closed while a transaction is set or a Persist is in
                // progress, because both depend on this open connection.
                this.DbConnectionInterface.Close();
            }
        }

        /// <summary>Allows client to completely define parameters of a command using a collection of parameter definitions</summary>
        public void SetParameters(DataParameterCollection aDataParameters)
        {
            //  Clear all parameters in preparation to adding a new set of parameters
            //
            this.ClearParameters();
            // Replaces the whole pending list rather than adding to it.
            foreach (DataParameter dataParameter in aDataParameters)
            {
                this.SetParameter(dataParameter);
            }
        }

        /// <summary>Allows client to setup SQL parameters in a single line by passing aDataParameter object to the call</summary>
        public void SetParameter(DataParameter aDataParameter)
        {
            // Names are not checked, so adding the same name twice attaches two parameters with
            // that name.
            _parameters.Add(aDataParameter);
        }

        /// <summary>Allows client to setup SQL parameters in a single line with only one call by passing all the parameter properties to the call</summary>
        public void SetParameter(string aParameterName, System.Data.DbType aDbType, object aValue, byte aPrecision, byte aScale, System.Data.ParameterDirection aDirection)
        {
            // This overload fixes Size at 0, and the size overload below fixes Precision and Scale
            // at 0.
            _parameters.Add(new DataParameter(aParameterName, aDbType, aValue, 0, aPrecision, aScale, aDirection));
        }
        
        /// <summary>Allows client to setup SQL parameters in a single line with only one call by passing all the parameter properties to the call</summary>
        public void SetParameter(string aParameterName, System.Data.DbType aDbType, object aValue, int aSize, System.Data.ParameterDirection aDirection)
        {
            _parameters.Add(new DataParameter(aParameterName, aDbType, aValue, aSize, 0, 0, aDirection));
        }

        /// <summary>Allows client to setup SQL parameters in a single line with only one call by passing all the parameter properties to the call</summary>
        public void SetParameter(string aParameterName, System.Data.DbType aDbType, object aValue, System.Data.ParameterDirection aDirection)
        {
            _parameters.Add(new DataParameter(aParameterName, aDbType, aValue, 0, 0, 0, aDirection));
        }

        /// <summary>Allows client to setup SQL parameters in a single line with only one call by passing only parameter direction for an output parater as no other parameters notes are required</summary>
        public void SetParameter(string aParameterName, System.Data.DbType aDbType, System.Data.ParameterDirection aDirection)
        {
            _parameters.Add(new DataParameter(aParameterName, aDbType, 0, 0, 0, 0, aDirection));
        }

        /// <summary>Allows client to find out value of a named output parameter using int as a return type</summary>
        public int GetParameterValueAsInt32(string aParameterName)
        {
            // Convert.ToInt32 turns null into 0 and throws InvalidCastException on DBNull. The
            // sibling getters behave the same way, except that Convert.ToString returns an empty
            // string for DBNull.
            return Convert.ToInt32(this.GetParameterValue(aParameterName));
        }

        /// <summary>Allows client to find out value of a named output parameter using string as a return type</summary>
        public string GetParameterValueAsString(string aParameterName)
        {
            return Convert.ToString(this.GetParameterValue(aParameterName));
        }

        /// <summary>Allows client to find out value of a named output parameter using DateTime as a return type</summary>
        public DateTime GetParameterValueAsDateTime(string aParameterName)
        {
            return Convert.ToDateTime(this.GetParameterValue(aParameterName));
        }

        /// <summary>Allows client to find out value of a named output parameter using double as a return type</summary>
        public double GetParameterValueAsDouble(string aParameterName)
        {
            return Convert.ToDouble(this.GetParameterValue(aParameterName));
        }

        /// <summary>Allows client to find out value of a named output parameter using bool as a return type</summary>
        public bool GetParameterValueAsBoolean(string aParameterName)
        {
            return Convert.ToBoolean(this.GetParameterValue(aParameterName));
        }

        /// <summary>Retrieves the value of the Output parameter of the provided name</summary>
        public object GetParameterValue(string aParameterName)
        {
            // Reads from the command's parameter collection as filled by the last execution, not
            // from the pending list.
            IDbDataParameter dataParameter = (IDbDataParameter)this.DbCommandInterface.Parameters[aParameterName];
            if (dataParameter == null)
            {
                throw new ApplicationException("Can't find output parameter by name " + aParameterName);
            }
            return dataParameter.Value;
        }

        /// <summary>Executes scalar query as specified by the CommandType and CommandText with no partcular command timeout value</summary>
        /// <remarks>Command timeout value will be set to the current value of CommandTimeoutSeconds</remarks>
        public object ExecuteScalar(CommandType aCommandType, string aCommandText)
        {
            // Passing the current value makes the temporary set and restore in
            // PerformDatabaseOperation leave it unchanged.
            return this.DoExecuteScalar(aCommandType, aCommandText, this.CommandTimeoutSeconds);
        }

        /// <summary>Executes scalar query as specified by the CommandType and CommandText and user provided command timeout</summary>
        public object ExecuteScalar(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds)
        {
            return this.DoExecuteScalar(aCommandType, aCommandText, aCommandTimeoutSeconds);
        }

        /// <summary>Executes non query transaction as specified by the CommandType and CommandText with no partcular command timeout value</summary>
        /// <remarks>Command timeout value will be set to the current value of CommandTimeoutSeconds</remarks>
        public int ExecuteNonQuery(CommandType aCommandType, string aCommandText)
        {
            return this.DoExecuteNonQuery(aCommandType, aCommandText, this.CommandTimeoutSeconds, true);
        }

        /// <summary>Executes non query transaction as specified by the CommandType and CommandText and user provided command timeout</summary>
        public int ExecuteNonQuery(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds)
        {
            return this.DoExecuteNonQuery(aCommandType, aCommandText, aCommandTimeoutSeconds, true);
        }
        
        /// <summary>Executes non query transaction as specified by the CommandType and CommandText and user provided command timeout</summary>
        public int ExecuteNonQueryWithoutErrorLogging(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds)
        {
            // Failures still throw; only the slow and failure log entries are suppressed.
            return this.DoExecuteNonQuery(aCommandType, aCommandText, aCommandTimeoutSeconds, false);
        }
        
        /// <summary>Executes dataSet transaction as specified by teh CommandType and CommandText with no partcular command timeout value</summary>
        /// <remarks>Command timeout value will be set to the current value of CommandTimeoutSeconds</remarks>
        public DataSet ExecuteDataSet(CommandType aCommandType, string aCommandText)
        {
            DataSet dataSet = new DataSet();
            dataSet.Locale = CultureInfo.InvariantCulture;
            // An invariant locale keeps sorting, comparison and expression results in the data set
            // independent of the thread's culture.
            this.DoExecuteDataSet(aCommandType, aCommandText, dataSet, true/*aIsUpdateable*/, this.CommandTimeoutSeconds);
            return dataSet;
        }

        /// <summary>Executes dataSet transaction as specified by the CommandType and CommandText and user provided command timeout</summary>
        public DataSet ExecuteDataSet(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds)
        {
            //  Get data set able to store all valid values
            DataSet dataSet = new DataSet();
            dataSet.Locale = CultureInfo.InvariantCulture;
            this.DoExecuteDataSet(aCommandType, aCommandText, dataSet, true/*aIsUpdateable*/, aCommandTimeoutSeconds);
            return dataSet;
        }

        /// <summary>Executes dataSet transaction as specified by the CommandType and CommandText with no particular command timeout value</summary>
        /// <remarks>Command timeout value will be set to the current value of CommandTimeoutSeconds</remarks>
        public DataSet ExecuteDataSet(CommandType aCommandType, string aCommandText, bool aIsUpdateable)
        {
            DataSet dataSet = new DataSet();
            dataSet.Locale = CultureInfo.InvariantCulture;
            this.DoExecuteDataSet(aCommandType, aCommandText, dataSet, aIsUpdateable, this.CommandTimeoutSeconds);
            return dataSet;
        }

        /// <summary>Executes dataSet transaction as specified by the CommandType and CommandText and user provided command timeout</summary>
        /// <remarks>Creates its own data set implicitly</remarks>
        public DataSet ExecuteDataSet(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds, bool aIsUpdateable)
        {
            DataSet dataSet = new DataSet();
            dataSet.Locale = CultureInfo.InvariantCulture;
            this.DoExecuteDataSet(aCommandType, aCommandText, dataSet, aIsUpdateable, aCommandTimeoutSeconds);
            return dataSet;
        }

        /// <summary>Executes dataSet transaction as specified by CommandText, CommandType and user provided DataSet object</summary>
        public void ExecuteDataSet(CommandType aCommandType, string aCommandText, DataSet aDataSet)
        {
            // The caller's data set is filled in place with its own Locale, and the results are
            // added to whatever it already holds.
            this.DoExecuteDataSet(aCommandType, aCommandText, aDataSet, true/*aIsUpdateable*/, this.CommandTimeoutSeconds);
        }

        /// <summary>Executes dataSet transaction as specified by CommandText, CommandType and user provided DataSet object</summary>
        public void ExecuteDataSet(CommandType aCommandType, string aCommandText, DataSet aDataSet, bool aIsUpdateable)
        {
            this.DoExecuteDataSet(aCommandType, aCommandText, aDataSet, aIsUpdateable, this.CommandTimeoutSeconds);
        }

        /// <summary>Executes dataSet transaction as specified by CommandText, CommandType and user provided DataSet object</summary>
        public void ExecuteDataSet(CommandType aCommandType, string aCommandText, DataSet aDataSet, bool aIsUpdateable, int aCommandTimeoutSeconds)
        {
            this.DoExecuteDataSet(aCommandType, aCommandText, aDataSet, aIsUpdateable, aCommandTimeoutSeconds);
        }

        /// <summary>Implements ExecuteReader database operation using CommandBehavior and CommandText and CommandType arguments and the current CommandTimeoutSeconds</summary>
        public IDataReader ExecuteReader(CommandType aCommandType, string aCommandText, CommandBehavior aCommandBehavior)
        {
            return this.DoExecuteReader(aCommandType, aCommandText, aCommandBehavior, this.CommandTimeoutSeconds);
        }

        /// <summary>Implements ExecuteReader database operation using CommandText and CommandType arguments and the current CommandTimeoutSeconds</summary>
        public IDataReader ExecuteReader(CommandType aCommandType, string aCommandText)
        {
            return this.DoExecuteReader(aCommandType, aCommandText, CommandBehavior.Default, this.CommandTimeoutSeconds);
        }

        /// <summary>Implements ExecuteReader database operation using CommandText, CommandType and CommandTimeoutSeconds arguments</summary>
        public IDataReader ExecuteReader(CommandType aCommandType, string aCommandText, int aCommandTimeoutSeconds)
        {
            return this.DoExecuteReader(aCommandType, aCommandText, CommandBehavior.Default, aCommandTimeoutSeconds);
        }

        /// <summary>Indicates whether a Persist operation is in progress</summary>
        private bool IsPersisting
        {
            // Each Persist call pushes six entries, so the count stays above zero until every
            // nested Persist has finished.
            get { return _commandStack.Count > 0; }
        }

        /// <summary>Saves information about a prior Persist operation in preparation of a new Persist operation</summary>
        private void PushPriorCommandSetOnStack()
        {
            // Six entries are pushed per Persist call, and PopCommandSetFromStack pops them in
            // exactly the reverse order. Adding, removing or reordering an entry here without the
            // mirror change there would cast the wrong object on restore.
            _commandStack.Push(this.DbDataAdapterInterface.SelectCommand);
            _commandStack.Push(this.DbDataAdapterInterface.InsertCommand);
            _commandStack.Push(this.DbDataAdapterInterface.DeleteCommand);
            _commandStack.Push(this.DbDataAdapterInterface.UpdateCommand);
            _commandStack.Push(UpdateIdentityFieldsOfInsertedRowDelegate);
            _commandStack.Push(this.EntitySet);
        }

        /// <summary>Restores information about a prior Persist operation after completion of a new Persist operation</summary>
        private void PopCommandSetFromStack()
        {
            // Pops mirror PushPriorCommandSetOnStack in reverse. After a nested Persist, this
            // restores the outer call's adapter commands, delegate and EntitySet before the outer
            // call continues.
            this.EntitySet = _commandStack.Pop();
            UpdateIdentityFieldsOfInsertedRowDelegate = (UpdateIdentityFieldsOfInsertedRowDelegate)_commandStack.Pop();
            this.DbDataAdapterInterface.UpdateCommand = (IDbCommand)_commandStack.Pop();
            this.DbDataAdapterInterface.DeleteCommand = (IDbCommand)_commandStack.Pop();
            this.DbDataAdapterInterface.InsertCommand = (IDbCommand)_commandStack.Pop();
            this.DbDataAdapterInterface.SelectCommand = (IDbCommand)_commandStack.Pop();
        }

        /// <summary>Call DBA DataAdapter.Update() method to persist changes made to a DataSet object</summary>
        /// <param name="aDataAdapterSelectCommandForPersistence">Required argument: Provides the select command text used by the persistence engine (DataAdapter.SelectCommand)</param>
        /// <param name="aUpdateIdentityFieldsOfInsertedRowDelegate">Optional argument: delegate used to update identity fields of a newly inserted row</param>
        /// <param name="aDataSet">Required argument: provides a handle to the data set object that gets updated in the database</param>
        /// <param name="aOnRowUpdating">Optional argument: user can specify a method to callback to when individual SQL updates are about to be performed</param>
        /// <param name="aOnRowUpdated">Optional argument: user can specify a method to callback to once individual SQL updates completed. This callback allows a user to determine actual status of the update operation.</param>
        /// <param name="aEntitySet">Required argument: reference to business domain object on behalf of which Persist operation is performed</param>
        /// <remarks>Primary role of this method is to Persisted DataSet (and, as a result, DataTable) that might have been retrieved with ExecuteDataSet method</remarks>
        public void Persist(string aDataAdapterSelectCommandForPersistence, UpdateIdentityFieldsOfInsertedRowDelegate aUpdateIdentityFieldsOfInsertedRowDelegate, DataSet aDataSet, OnRowUpdatingDelegate aOnRowUpdating, OnRowUpdatedDelegate aOnRowUpdated, object aEntitySet)
        {
            //  Save a reference to Command State prior to the stuff we screw with in the ByDataAdapter
            //  This addresses the situation where data adapter was used for more than one thig - such as header and folder, or a set of folders for a single header
            //
            this.PushPriorCommandSetOnStack();

            //  set function references used to modify command behavior at runtime
            //
            this.UpdateIdentityFieldsOfInsertedRowDelegate = aUpdateIdentityFieldsOfInsertedRowDelegate;
            //  Remember who this Persist is for
            //
            this.EntitySet = aEntitySet;

            // The push happens before this try, so the finally always pops the six entries this
            // call pushed. That holds even when command building, the unsupported-provider check
            // or the update itself throws.
            try
            {
                //  Setup select command which allows us to privde proper semantics for the command builder
                //  
                this.SetupHelperObjects(System.Data.CommandType.Text, aDataAdapterSelectCommandForPersistence);
                this.DbDataAdapterInterface.SelectCommand = DbCommandInterface;

                //  Get handles on each type of rows - used to make a decision to call Update method
                //
                DataRow[] deletedRows = Support.SelectRows(aDataSet.Tables[0], DataViewRowState.Deleted);
                DataRow[] modifiedRows = Support.SelectRows(aDataSet.Tables[0], DataViewRowState.ModifiedCurrent);
                DataRow[] addedRows = Support.SelectRows(aDataSet.Tables[0], DataViewRowState.Added);

                //  Get a commandBuilder object from the provider's assembly
                //  and create command which will be used to perform insert, update and delete operations
                //
                Type commandBuilderType = this.ProviderAssembly.GetType(this.CommandBuilderType);
                // The builder is constructed around the adapter and derives insert, update and
                // delete statements from the adapter's SelectCommand, so that command must already
                // be set.
                Object commandBuilder = Utils.CreateInstance(commandBuilderType, this.DbDataAdapterInterface);
                if (commandBuilder is SqlCommandBuilder)
                {
                    SqlCommandBuilder cb = (SqlCommandBuilder)commandBuilder;
                    //  quote with braces like Enterprise Manager does - this is needed as column names include punctuation like underscores etc
                    cb.QuotePrefix = "[";
                    cb.QuoteSuffix = "]";
                    // A command is generated only for the kinds of rows present. A null command
                    // for an absent kind is never used, because DoPersist skips Update for an
                    // empty row array.
                    IDbCommand insertCommand = (addedRows.Length > 0) ? cb.GetInsertCommand() : null;
                    IDbCommand deleteCommand = (deletedRows.Length > 0) ? cb.GetDeleteCommand() : null;
                    IDbCommand updateCommand = (modifiedRows.Length > 0) ? cb.GetUpdateCommand() : null;
                    //  Get rid of a command builder
                    //
                    cb.Dispose();
                    // The three commands are taken from the builder before it is disposed, so from
                    // here the adapter runs on those explicit commands.
                    cb = null;
                    //  Set the InsertCommand command for the Sql server to include ID resetting
                    DbDataAdapterInterface.InsertCommand = this.GetInsertCommand(aDataSet, insertCommand);
                    DbDataAdapterInterface.DeleteCommand = deleteCommand;
                    DbDataAdapterInterface.UpdateCommand = updateCommand;
                }
                else if (commandBuilder is SqlCeCommandBuilder)
                {
                    SqlCeCommandBuilder cb = (SqlCeCommandBuilder)commandBuilder;
                    //  quote with braces like Enterprise Manager does - this is needed as column names include punctuation like underscores etc
                    cb.QuotePrefix = "[";
                    cb.QuoteSuffix = "]";
                    IDbCommand insertCommand = (addedRows.Length > 0) ? cb.GetInsertCommand() : null;
                    IDbCommand deleteCommand = (deletedRows.Length > 0) ? cb.GetDeleteCommand() : null;
                    IDbCommand updateCommand = (modifiedRows.Length > 0) ? cb.GetUpdateCommand() : null;
                    DbDataAdapterInterface.InsertCommand = insertCommand;
                    DbDataAdapterInterface.DeleteCommand = deleteCommand;
                    DbDataAdapterInterface.UpdateCommand = updateCommand;
                }
                else
                {
                    // Only SqlClient and SqlServerCe builders are handled; any other provider
                    // throws here, and the finally still restores the stack.
                    throw new ApplicationException("Only SqlClient and SqlServerCe are currently supported.");
                }

                //  Perform updates using insert, update and delete commands prepared above
                //
                DoPersist(aDataSet, aOnRowUpdating, aOnRowUpdated, deletedRows, modifiedRows, addedRows, aEntitySet);

            }
            finally
            {
                //  Restore Adapter State
                //
                this.PopCommandSetFromStack();

            }
        }

        /// <summary>
        /// Applies deleted, then modified, then added rows as three separate Update calls. Changing
        /// this order changes the order in which statements reach the database within the current
        /// transaction.
        /// </summary>
        private void DoPersist(DataSet aDataSet, OnRowUpdatingDelegate aOnRowUpdating, OnRowUpdatedDelegate aOnRowUpdated, DataRow[] aDeletedRows, DataRow[] aModifiedRows, DataRow[] aAddedRows, object aEntitySet)
        {
            int rowsAffected = 0;
            // With ContinueUpdateOnError set, a row that fails gets its RowError set and the
            // update carries on with the rest instead of throwing. The RowUpdated callback is
            // where a caller sees each row's status.
            this.DbDataAdapter.ContinueUpdateOnError = true;

            //  Attach RowUpdate event hanlders
            //
            SetRowUpdateCallbacks(DbDataAdapter, aDataSet, aOnRowUpdating, aOnRowUpdated);

            //  We use try/finally here to make sure that we detach RowUpdate handlers
            try
            {
                //  First Delete'em
                //
                rowsAffected += (aDeletedRows.Length > 0) ? DbDataAdapter.Update(aDeletedRows) : 0;
                //  Then Modify'em
                //
                rowsAffected += (aModifiedRows.Length > 0) ? DbDataAdapter.Update(aModifiedRows) : 0;
                //  Finally add new objects generating missing id's in the process

                rowsAffected += (aAddedRows.Length > 0) ? DbDataAdapter.Update(aAddedRows) : 0;

            }
            finally
            {
                //  At least make sure that we detach RowUpdate event handlers in a try finally block even in case of an exception
                //
                ClearRowUpdateCallbacks(DbDataAdapter, aDataSet);
            }

        }

        /// <summary>Prepares insert command to retrieve identity field of an inserted row </summary>
        private IDbCommand GetInsertCommand(DataSet aDataSet, IDbCommand aDbCommand)
        {
            DataColumn idColumn = aDataSet.Tables[0].Columns["Id"];
            DataColumn[] primaryKeys = aDataSet.Tables[0].PrimaryKey;

            // The identity read-back is added only when there are inserts and the table has a
            // single-column primary key named "Id" marked AutoIncrement. Filling with AddWithKey
            // is what brings that key and AutoIncrement information into the table; any other
            // shape keeps the builder's insert command unchanged.
            if (aDbCommand != null && idColumn != null && idColumn.AutoIncrement && primaryKeys.Length == 1 && primaryKeys[0] == idColumn)
            {
                return GetInsertCommandWithScopeIdentity(aDbCommand);
            }
            else
            {
                return aDbCommand;
            }
        }

        /// <summary>Adds trailing part to an insert command to provide identity field value retrieval logic</summary>
        private IDbCommand GetInsertCommandWithScopeIdentity(IDbCommand aDbCommand)
        {
            //  Append a scope indentity to the end of the insert command
            //  This is needed for primary keys that are set to be autoincremented by the database
            //
            IDbCommand cmd = aDbCommand;
            // SCOPE_IDENTITY returns the identity generated by this insert statement's own scope,
            // not one generated by a trigger. The output type is Int32, so identity values outside
            // the Int32 range will not fit.
            cmd.CommandText += "; SET @Id=SCOPE_IDENTITY()";
            // Taking results from output parameters only maps @Id back through its SourceColumn,
            // so after each insert the adapter writes the database-generated id into the row's Id
            // column.
            cmd.UpdatedRowSource = UpdateRowSource.OutputParameters;
            IDbDataParameter id = cmd.CreateParameter();
            id.Direction = ParameterDirection.Output;
            id.DbType = System.Data.DbType.Int32;
            id.ParameterName = "@Id";
            id.SourceColumn = "Id";
            id.Size = 0;
            cmd.Parameters.Add(id);
            return cmd;
        }

        public void UpdateTableStatistics(string aTableName)
        {
            UpdateTableStatistics(null,null,aTableName);
        }

        public void UpdateTableStatistics(string aDatabaseName, string aTableName)
        {
            UpdateTableStatistics(null, aDatabaseName, aTableName);
        }

        public void UpdateTableStatistics(string aServerName, string aDatabaseName, string aTableName)
        {
            // An empty table name is rejected the same way as null.
            if (string.IsNullOrEmpty(aTableName))
            {
                throw new ArgumentNullException("aTableName");
            }
            // A server name requires a database name; a database name alone is allowed.
            if (string.IsNullOrEmpty(aServerName) == false && string.IsNullOrEmpty(aDatabaseName))
            {
                throw new ArgumentException("When Server is specified the Database must be provided as well.");
            }
            DoUpdateTableStatistics(aServerName, aDatabaseName, aTableName);
        }
        /// <summary>
        /// The base does nothing; providers override this to run the actual statistics update.
        /// </summary>
        protected virtual void DoUpdateTableStatistics(string aServerName, string aDatabaseName, string aTableName)
        {
        }

        /// <summary>Delegate to providers that allows to implement onRowUpdating event handler convention for all providers</summary>
        protected abstract void SetRowUpdateCallbacks(DbDataAdapter aDbDataAdapter, DataSet aDataSet, OnRowUpdatingDelegate aOnRowUpdatingDelegate, OnRowUpdatedDelegate aOnRowUpdatedDelegate);

        /// <summary>Delegate to providers that allows to implement onRowUpdating event handler convention for all providers</summary>
        protected abstract void ClearRowUpdateCallbacks(DbDataAdapter aDbDataAdapter, DataSet aDataSet);

        //  Allow all derived classes to override this member
        //
        //  Provides Class definition of the provider's assembly
        //
        protected abstract string AssemblyName { get; }
        
        //  Allow all derived classes to override this member
        //
        //  Provides Class definition type information of a Connection
        //
        protected abstract string ConnectionType { get; }
        
        //  Allow all derived classes to override this member
        //
        //  Provides Class definition type information of a Command
        //
        protected abstract string CommandType { get; }

        //  Allow all derived classes to override this member
        //
        //  Provides Class definition type information of a DataAdapter
        //
        protected abstract string DataAdapterType { get; }
        
        //  Allow all derived classes to override this member
        //
        //  Provides Class definition type information of a CommandBuilder
        //
        protected abstract string CommandBuilderType { get; }

        //  Allow all derived classes to override this member
        //
        //  Provides definition of the databases that are system databases, no db should be checked for indexes and stuff like that
        //
        protected abstract string[] SystemDatabaseList { get; }

        #region IDisposable Members

        /// <summary>
        /// The finalizer passes false, so it never touches the connection.
        /// </summary>
        ~DbAccessBase()
        {
            //  Call a proper overload of Dispose passing false to Dispose
            this.Dispose(false);
        }

        /// <summary>Provides IDisposable.Dispose method</summary>
        public void Dispose()
        {
            //  Call a proper overload of Dispose passing true to Dispose
            this.Dispose(true);
            // After an explicit Dispose the finalizer is not needed, so finalization is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>Alias for IDisposable.Dispose method</summary>
        public void Close()
        {
            this.Dispose();
        }

        /// <summary>Provides virtual Dispose method for the subclass to provide its own clean up logic</summary>
        /// <param name="aIsDisposingByUser">Indicates where Dispose is called from by the user or via destructor</param>
        protected virtual void Dispose(bool aIsDisposingByUser)
        {
            //  If this is called for the first time we continue otherwise we just return
            //  This protects us from being called multiple times
            if (this._isDisposed == false)
            {
                //  Taking into account some limitations of the current data access implementations we try
                //  not to close underlying connection object in case Dispose is called by the destructor
                //  In destructor scecnario connection object must have been closed by the Finalization process
                //  which might happen out of sequence with the destruction of the command host object we are closing
                //
                //  We only close connection in cases when user calls this object's Dispose method which allows us to know correctly when it should be closed
                //
                if (aIsDisposingByUser == true)
                {
                    // Only a user call disposes the connection. When running from the finalizer,
                    // the connection may already have been finalized.
                    this.DbConnectionInterface.Dispose();
                }

                //  By now we should be able to say that we are done disposing
                this._isDisposed = true;
            }
        }
        #endregion
    }
}
