/*
 * Holds a stored procedure's name and its owning collection, and exposes the owning SchemaDatabase
 * through that collection instead of storing the database itself.
 */
using QualaLin.NonVisual.Data.BusinessObjects;


namespace QualaLin.NonVisual.Data.Utils
{
	/// <summary>
	/// Summary description for SchemaProcedure.
	/// </summary>
	public sealed class SchemaProcedure
	{
		internal SchemaProcedure(SchemaProcedureCollection aContainerCollection, string aName)
		{
			_containerCollection = aContainerCollection;
			_name = aName;
		}



		#region Public Properties

		public string Name
		{
			get
			{
				return(_name);
			}
		}

		public SchemaDatabase Database
		{
			get
			{
				// Read through the container on each access, so it always reflects the database
				// that the collection reports.
				return(_containerCollection.Database);
			}
		}

		#endregion


		#region Private Fields

		private string _name;
		private SchemaProcedureCollection _containerCollection;

		#endregion
	}
}
