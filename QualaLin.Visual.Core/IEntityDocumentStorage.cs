using System.Data;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Documents kept with an entity's row; committed after the entity is saved.
	/// </summary>
	public interface IEntityDocumentStorage
	{
		/// <summary>
		/// Binds the storage to the host and the entity's row.
		/// </summary>
		void Initialize(IAppHost aAppHost, DataRow aSourceDataRow);

		/// <summary>
		/// Writes the pending document changes for the entity's row.
		/// </summary>
		void CommitChanges(DataRow aSourceDataRow);
	}
}
