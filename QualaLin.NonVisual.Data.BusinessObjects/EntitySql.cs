using System.Data;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	/// <summary>
	/// This is an intermediary entity class - it just adds Id property to the Entity.
	/// Used by current business entities (which use Sql server data store)
	/// </summary>
	public class EntitySql : Entity
	{
		#region Constructors =================================================

		protected EntitySql( EntitySet aEntitySet, DataRow aDataRow )
			: base( aEntitySet, aDataRow )
		{
		}

		#endregion

		/// <summary>
		/// Returns a new instance of Entity with data from data store based on primary key.
		/// If row does not exist in a data store, null will be returned.
		/// </summary>
		public override Entity RefreshById()
		{
			base.RefreshById ();

			// A missing row throws instead of returning null.
			Entity refreshedEntity = EntityManager.GetById( Id );

			if ( refreshedEntity == null )
				throw new System.ApplicationException( "The row no longer exists. It may have been removed or modified recently by " + 
					System.Environment.NewLine + "another user. Use Refresh to load the latest version of the data." );

			if ( EntitySet[ SourceDataRow ] != refreshedEntity )
			{
				EntitySet[ SourceDataRow ] = refreshedEntity;
				// AcceptChanges makes the refreshed values the row's original values and leaves it
				// Unchanged.
				SourceDataRow.AcceptChanges();
			}

			return this;
		}

		#region Properties ===================================================

		public int Id
		{
			get
			{
				// Unboxing throws if the column holds DBNull or a non-int value.
				return (int) this[ "Id" ];
			}
		}

		#endregion
	}
}
