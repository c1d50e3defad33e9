using System.Collections.Specialized;

namespace QualaLin.NonVisual.Support
{
	///<summary>This class is used by the Application data access stored procedures command builders.
	///It allows the aggregation of SqlParameter names and values in a collection that is compatible with the <see cref="System.Data.SqlClient.SqlParameter"/> object model so
	///CommandBuilder-aware code can be used to construct stored procedure parameter collections. 
	///</summary>
	///<example>
	/// <code>
	/// //Construct a parameter collection
	/// SqlParameterCollection lParameters = new SqlParameterCollection();
	/// lParameters.Add("MyParameterName", "MyParameterValue");
	/// 
	/// //Pass to a data access stored procedure
	/// DbAccessBase lDbAccessObject = AppController.CreateDbAccessObject(ProviderType.SqlClient, "MyConnectionString");
	/// DataSet lDataSet = lDbAccessObject.DataSetFromStoredProcedure("spMyStoredProceduerNameExactlyAtThisLocation", lParameters);
	/// </code>	
	///</example>
	///<seealso cref="System.Data.SqlClient.SqlParameter"></seealso>.
	///<seealso cref="System.Data.SqlClient.SqlParameterCollection"></seealso>.
	///<seealso cref="System.Data.SqlClient.SqlCommandBuilder"></seealso>.
	///<seealso cref="System.Data.SqlClient.SqlClientFactory"></seealso>.
	///<seealso cref="QualaLin.NonVisual.Support.ProviderType"></seealso>.
	public class SqlParameterCollection : NameValueCollection
	{
		/// <summary>
		/// Stores the name with a null value.
		/// </summary>
		public void Add(string aParameterName)
		{
			Add(aParameterName, null);
		}

		/// <summary>
		/// NameValueCollection keeps duplicate names under one key. Adding "A" with "1" and then
		/// "A" with "2" makes the indexer return "1,2".
		/// </summary>
		public void Add(string aParameterName, string aParameterValue)
		{
			base.Add(aParameterName, aParameterValue);
		}

		public void Add(SqlParameterCollection aParameterCollection)
		{
			// Enumerating the collection yields its keys. The indexer joins multiple values with
			// commas, so a key holding "1" and "2" is copied as the single value "1,2".
			foreach (string lParameterName in aParameterCollection)
				Add(lParameterName, aParameterCollection[lParameterName]);
		}
	}
}
