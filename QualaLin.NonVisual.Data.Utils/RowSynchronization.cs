using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{
	public enum RowSynchronizationAction
	{
		Add,
		Delete,
		Update,
	}

	public enum TableSynchronizationMode
	{
		/// <summary>
		/// A RowSynchronize event fires. If not subscribed, the event does nothing.
		/// </summary>
		FireRowSynchronizeEvent,

		/// <summary>
		/// A data table of target table is synchronized (made identical) of the target datable to that of source table. Note: lookup columns are not considered (!).
		/// </summary>
		SynchronizeTables
	}
	/// <summary>
	/// The row that does not exist for an action is expected to be absent, for example no target
	/// row for Add.
	/// </summary>
	public delegate void RowSynchronize(DataRow aSourceDataRow, DataRow aTargetDataRow, RowSynchronizationAction aSynchronizationAction);
}
