using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Keeps, per task, the data a synchronizing task last brought up to date, so the task can
	/// tell whether there is anything new to synchronize.
	/// </summary>
	public abstract class TaskSynchronizationBase
	{
		/// <summary>Guid of the task whose record is kept.</summary>
		protected Guid _taskGuid;

		/// <summary>Creates the service for one task.</summary>
		protected TaskSynchronizationBase(Guid aTaskGuid)
		{
			_taskGuid = aTaskGuid;
		}

		/// <summary>Whether the recorded synchronization data equals aSynchronizationData.</summary>
		public abstract bool GetIsDataSynchronized(string aSynchronizationData);

		/// <summary>Records aSynchronizationData as synchronized now by the current user.</summary>
		public abstract void UpdateSynchronizationRecord(string aSynchronizationData);

		/// <summary>The synchronization record of another task.</summary>
		public abstract TaskSynchronizationInfo GetSynchronizationInfo(Guid aTaskGuid);

		/// <summary>The synchronization record of this task; TaskGuid is Guid.Empty when there is none.</summary>
		public abstract TaskSynchronizationInfo GetSynchronizationInfo();
	}
}
