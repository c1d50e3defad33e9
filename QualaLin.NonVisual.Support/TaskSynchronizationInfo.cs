/*
 * Serializable record of a task's last synchronization: its guid, when and by whom it was last
 * updated, and the data string stored for it.
 */
using System;

namespace QualaLin.NonVisual.Support
{
	///<summary>This class is used to communicate synchronization history for a task.
	///</summary>
	[Serializable()]
	public class TaskSynchronizationInfo
	{
		private Guid _taskGuid;
		private DateTime _lastUpdatedOn;
		private string _lastUpdatedBy;
		private string _synchronizationData;

		public TaskSynchronizationInfo(Guid aTaskGuid, DateTime aLastUpdatedOn, string aLastUpdatedBy, string aSynchronizationData)
		{	
			_taskGuid = aTaskGuid;
			_lastUpdatedOn = aLastUpdatedOn;
			_lastUpdatedBy = aLastUpdatedBy;
			_synchronizationData = aSynchronizationData;
		}

		public Guid TaskGuid
		{
			get {return _taskGuid;}
		}

		/// <summary>
		/// The field is not nullable, so this never returns null; the empty instance reports
		/// DateTime.MinValue instead.
		/// </summary>
		public DateTime? LastUpdatedOn
		{
			get {return _lastUpdatedOn;}
		}

		public string LastUpdatedBy
		{
			get {return _lastUpdatedBy;}
		}

		public string SynchronizationData
		{
			get {return _synchronizationData;}
		}

		/// <summary>
		/// Builds a fresh instance on each call.
		/// </summary>
		public static TaskSynchronizationInfo Empty()
		{
			return new TaskSynchronizationInfo(Guid.Empty, DateTime.MinValue, null, null);
		}
	}
}
