using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Custom attribute used to identify an enumeration as reflecting the contents of 
	/// a database table.  This allows another utility to synchronize the database contents with 
	/// the enumeration.  The database name is specified separately from the application using 
	/// the attribute so that the enumeration remains server and database agnostic.  This server 
	/// information should be stored in the application's app.config or web.config file. 
	/// </summary>
	/// <remarks>
	/// The table is expected to have at least two columns:  EnumerationId and EnumerationDescription
	/// </remarks>
	[AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
	public class EnumDatabaseSynchronizationAttribute : Attribute
	{
		private string _databaseName;
		private string _tableName;

		/// <summary>
		/// Neither name is validated; null or empty values are stored as given.
		/// </summary>
		public EnumDatabaseSynchronizationAttribute(string aDatabaseName, string aTableName)
		{
			_databaseName = aDatabaseName;
			_tableName = aTableName;
		}

		#region DatabaseName
		/// <summary>
		/// Both values are fixed at construction; with no setters, they cannot be given as named
		/// attribute arguments.
		/// </summary>
		public string DatabaseName
		{
			get { return _databaseName; }
		}
		#endregion

		#region TableName
		public string TableName
		{
			get { return _tableName; }
		}
		#endregion
	}
}
