using System;
using System.Data;
using System.Collections;

namespace QualaLin.NonVisual.Support
{
	/// <summary >
	/// Describes a database command and its parameters.
	/// </summary>
	public class DbCommandInfo
	{
		#region Private Methods
		/// <summary>
		/// Rebuilds the live command's parameters from the stored list on every prepare, so the
		/// same DbCommandInfo can be executed repeatedly without duplicates.
		/// </summary>
		private void ClearAndAttachParameters()
		{
			_dbCommand.Parameters.Clear();
			foreach (DataParameter listedDataParameter in _parameters)
			{
				IDbDataParameter sqlDataParameter = _dbCommand.CreateParameter();
				
				sqlDataParameter.ParameterName = listedDataParameter.ParameterName;
				sqlDataParameter.DbType = listedDataParameter.DbType;
				sqlDataParameter.Direction = listedDataParameter.Direction;
				sqlDataParameter.Precision = listedDataParameter.Precision;
				sqlDataParameter.Scale = listedDataParameter.Scale;
				sqlDataParameter.Size = listedDataParameter.Size;
				sqlDataParameter.SourceColumn = listedDataParameter.SourceColumn;
				sqlDataParameter.SourceVersion = listedDataParameter.SourceVersion;
				
				// For DateTime a zero tick value, DateTime.MinValue, is sent as DBNull. A null
				// value is left unset, and any non-DateTime value here throws on the cast.
				if (sqlDataParameter.DbType == DbType.DateTime)
				{
					if (listedDataParameter.Value != null)
					{
						DateTime d = ((DateTime)listedDataParameter.Value);
						if (d.Ticks == 0) sqlDataParameter.Value = System.DBNull.Value;
						else 
							sqlDataParameter.Value = listedDataParameter.Value;
					}
				}
				else 
					sqlDataParameter.Value = listedDataParameter.Value;
				
				
				// Input/output parameters must carry a value, so a missing one is sent as DBNull.
				if (sqlDataParameter.Direction == ParameterDirection.InputOutput)
				{
					if (sqlDataParameter.Value == null) 
						sqlDataParameter.Value = System.DBNull.Value;
				}
				
				_dbCommand.Parameters.Add(sqlDataParameter);
			}
		}
		#endregion

		#region Internal Methods
		
		/// <summary>
		/// Opens the connection only if it is not already open; closing it stays with the caller.
		/// </summary>
		internal IDbCommand Prepare(IDbTransaction aTransaction)
		{
			if (_dbConnection.State != ConnectionState.Open)
				_dbConnection.Open();
			
			
			_dbCommand.CommandType = _commandType;
			_dbCommand.CommandText = _commandText;
			_dbCommand.UpdatedRowSource = _updateRowSource;
			_dbCommand.Transaction = aTransaction;
			
			// Zero keeps the provider's default timeout.
			if (_commandTimeoutSeconds != 0) 
				_dbCommand.CommandTimeout = _commandTimeoutSeconds;
			
			ClearAndAttachParameters();
			
			return _dbCommand;
		}
		
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Construct an instance
		/// </summary>
		public DbCommandInfo(IDbConnection aDbConnection)
		{
			_dbConnection = aDbConnection;
			// One command object is created per instance and reused by every Prepare.
			_dbCommand = _dbConnection.CreateCommand();
		}
		/// <summary>
		/// Adds a parameter.
		/// </summary>
		/// <param name="aDataParameter">Data parameter to add.</param>
		public void SetParameter(DataParameter aDataParameter)
		{
			// Duplicate names are not checked; each call appends another parameter.
			_parameters.Add(aDataParameter);
		}
		/// <summary>
		/// Adds a parameter.
		/// </summary>
		/// <param name="aParameterName">Name of parameter as present in database.</param>
		/// <param name="aDbType">One of DbType.</param>
		/// <param name="aSize">Length of parameter.</param>
		/// <param name="aPrecision">Use for DbType other than string, i.e. decimal and DateTime</param>
		/// <param name="aScale">Scale.</param>
		/// <param name="aDirection">ParameterDirection.</param>
		/// <param name="aSourceColumn">Source column or name of parameter as present in database.</param>
		/// <param name="aSourceVersion">DataRowVersion.</param>
		public void SetParameter(string aParameterName, DbType aDbType, int aSize, byte aPrecision, byte aScale, ParameterDirection aDirection, string aSourceColumn, DataRowVersion aSourceVersion)
		{
			_parameters.Add(new DataParameter(aParameterName, aDbType, aSize, aPrecision, aScale, aDirection, aSourceColumn, aSourceVersion));
		}
		/// <summary>
		/// Adds a parameter.
		/// </summary>
		/// <param name="aParameterName">Name of parameter as present in database.</param>
		/// <param name="aDbType">One of DbType.</param>
		/// <param name="aValue">Value.</param>
		/// <param name="aPrecision">Use for DbType other than string, i.e. decimal and DateTime</param>
		/// <param name="aSize">Length of parameter.</param>
		/// <param name="aScale">Scale.</param>
		/// <param name="aDirection">ParameterDirection.</param>
		public void SetParameter(string aParameterName, DbType aDbType, object aValue, int aSize, byte aPrecision, byte aScale, ParameterDirection aDirection)
		{
			_parameters.Add(new DataParameter(aParameterName, aDbType, aValue, aSize, aPrecision, aScale, aDirection));
		}
		/// <summary>
		/// Adds a parameter.
		/// </summary>
		/// <param name="aParameterName">Name of parameter as present in database.</param>
		/// <param name="aDbType">One of DbType.</param>
		/// <param name="aValue">Value.</param>
		/// <param name="aPrecision">Use for DbType other than string, i.e. decimal and DateTime</param>
		/// <param name="aScale">Scale.</param>
		/// <param name="aDirection">ParameterDirection.</param>
		public void SetParameter(string aParameterName, DbType aDbType, object aValue, byte aPrecision, byte aScale, ParameterDirection aDirection)
		{
			_parameters.Add(new DataParameter(aParameterName, aDbType, aValue, 0, aPrecision, aScale, aDirection));
		}
		/// <summary>
		/// Adds a parameter.
		/// </summary>
		/// <param name="aParameterName">Name of parameter as present in database.</param>
		/// <param name="aDbType">One of DbType.</param>
		/// <param name="aPrecision">Use for DbType other than string, i.e. decimal and DateTime</param>
		/// <param name="aScale">Scale.</param>
		/// <param name="aDirection">ParameterDirection.</param>
		/// <param name="aSourceColumn">Source column or name of parameter as present in database.</param>
		public void SetParameter(string aParameterName, DbType aDbType, byte aPrecision, byte aScale, ParameterDirection aDirection, string aSourceColumn)
		{
			_parameters.Add(new DataParameter(aParameterName, aDbType, 0, aPrecision, aScale, aDirection, aSourceColumn));
		}
		/// <summary>
		/// Adds a parameter.
		/// </summary>
		/// <param name="aParameterName">Name of parameter as present in database.</param>
		/// <param name="aDbType">One of DbType.</param>
		/// <param name="aValue">Value.</param>
		/// <param name="aDirection">ParameterDirection.</param>
		public void SetParameter(string aParameterName, DbType aDbType, object aValue, int aSize, ParameterDirection aDirection)
		{
			_parameters.Add(new DataParameter(aParameterName, aDbType, aValue, aSize, 0, 0, aDirection));
		}
		/// <summary>
		/// Adds a parameter.
		/// </summary>
		/// <param name="aParameterName">Name of parameter as present in database.</param>
		/// <param name="aDbType">One of DbType.</param>
		/// <param name="aDirection">ParameterDirection.</param>
		/// <param name="aSourceColumn">Source column or name of parameter as present in database.</param>
		public void SetParameter(string aParameterName, DbType aDbType, int aSize, ParameterDirection aDirection, string aSourceColumn)
		{
			_parameters.Add(new DataParameter(aParameterName, aDbType, aSize, 0, 0, aDirection, aSourceColumn));
		}
		/// <summary>
		/// Adds a parameter.
		/// </summary>
		/// <param name="aParameterName">Name of parameter as present in database.</param>
		/// <param name="aDbType">One of DbType.</param>
		/// <param name="aValue">Value.</param>
		/// <param name="aDirection">ParameterDirection.</param>
		public void SetParameter(string aParameterName, DbType aDbType, object aValue, ParameterDirection aDirection)
		{
			_parameters.Add(new DataParameter(aParameterName, aDbType, aValue, 0, 0, 0, aDirection));
		}
		/// <summary>
		/// Adds a parameter.
		/// </summary>
		/// <param name="aParameterName">Name of parameter as present in database.</param>
		/// <param name="aDbType">One of DbType.</param>
		/// <param name="aDirection">ParameterDirection.</param>
		/// <param name="aSourceColumn">Source column or name of parameter as present in database.</param>
		public void SetParameter(string aParameterName, DbType aDbType, ParameterDirection aDirection, string aSourceColumn)
		{
			_parameters.Add(new DataParameter(aParameterName, aDbType, 0, 0, 0, aDirection, aSourceColumn));
		}
		/// <summary>
		/// Adds a parameter.
		/// </summary>
		/// <param name="aParameterName">Name of parameter as present in database.</param>
		/// <param name="aDbType">One of DbType.</param>
		/// <param name="aDirection">ParameterDirection.</param>
		public void SetParameter(string aParameterName, DbType aDbType, ParameterDirection aDirection)
		{
			_parameters.Add(new DataParameter(aParameterName, aDbType, null, 0, 0, 0, aDirection));
		}
		/// <summary>
		/// Uses this DbCommandOperationInfo instance to get output or input/output parameter value by parameter name.
		/// </summary>
		public object GetParameterValue(string aParameterName)
		{
			// Reads from the live command, so values are only there after Prepare and execution;
			// parameters added since then are not seen. Whether an unknown name returns null or
			// throws depends on the provider's collection.
			IDbDataParameter sqlDataParameter = (IDbDataParameter)_dbCommand.Parameters[aParameterName];
				
			if (sqlDataParameter == null)
				throw new ApplicationException("Can't find output parameter by name " + aParameterName);
				
			return sqlDataParameter.Value;
		}
		/// <summary>
		/// Uses this DbCommandOperationInfo instance to get output or input/output parameter value by parameter name.
		/// </summary>
		public int GetParameterValueAsInt32(string aParameterName)
		{
			// Convert.ToInt32 throws on DBNull, so a NULL output value fails here rather than
			// returning 0.
			return Convert.ToInt32(GetParameterValue(aParameterName));
		}
		/// <summary>
		/// Uses this DbCommandOperationInfo instance to get output or input/output parameter value by parameter name.
		/// </summary>
		public string GetParameterValueAsString(string aParameterName)
		{
			return Convert.ToString(GetParameterValue(aParameterName));
		}
		/// <summary>
		/// Uses this DbCommandOperationInfo instance to get output or input/output parameter value by parameter name.
		/// </summary>
		public DateTime GetParameterValueAsDateTime(string aParameterName)
		{
			return Convert.ToDateTime(GetParameterValue(aParameterName));
		}
		/// <summary>
		/// Uses this DbCommandOperationInfo instance to get output or input/output parameter value by parameter name.
		/// </summary>
		public double GetParameterValueAsDouble(string aParameterName)
		{
			return Convert.ToDouble(GetParameterValue(aParameterName));
		}
		/// <summary>
		/// Uses this DbCommandOperationInfo instance to get output or input/output parameter value by parameter name.
		/// </summary>
		public bool GetParameterValueAsBoolean(string aParameterName)
		{
			return Convert.ToBoolean(GetParameterValue(aParameterName));
		}
		#endregion
		#region Public Members
		/// <summary>
		/// CommandType
		/// </summary>
		public CommandType CommandType
		{
			get {return _commandType;}
			set {_commandType = value;}
		}
		/// <summary>
		/// CommandText
		/// </summary>
		public string CommandText
		{
			get {return _commandText;}
			set {_commandText = value;}
		}
		/// <summary>
		/// CommandTimeoutSeconds or zero for default
		/// </summary>
		public int CommandTimeoutSeconds
		{
			get {return _commandTimeoutSeconds;}
			set {_commandTimeoutSeconds = value;}
		}
		/// <summary>
		/// UpdateRowSource
		/// </summary>
		public UpdateRowSource UpdateRowSource
		{
			get {return _updateRowSource;}
			set {_updateRowSource = value;}
		}
		/// <summary>
		/// ClearParameters
		/// </summary>
		public void ClearParameters()
		{
			// Only clears the stored list; the command keeps its old parameters until the next
			// Prepare.
			_parameters.Clear();
		}
		#endregion
		#region Private Members

		private ArrayList _parameters = new ArrayList();
		private IDbConnection _dbConnection;
		private IDbCommand _dbCommand;
		private CommandType _commandType;
		private string _commandText;
		private int _commandTimeoutSeconds;
		private UpdateRowSource _updateRowSource;

		#endregion
	}
}
