using System;
using System.Collections.Generic;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Task manager as seen by its clients, locally or through a remoting proxy.
	/// </summary>
	public interface ITaskManagerRemotable : IRemoteServiceBase
	{
		/// <summary>Snapshots of the tasks running now.</summary>
		List<TaskInfo> GetAllRunningTasks();

		/// <summary>Number of tasks running now.</summary>
		int RunningTaskCount { get; }

		/// <summary>Asks the running task with this instance Guid to terminate.</summary>
		void TerminateTask(Guid aTaskInstanceGuid);

		/// <summary>Asks every running task to terminate and waits until none runs.</summary>
		void TerminateAllTasks();

		/// <summary>Every registered task.</summary>
		List<TaskMetaData> GetAllRegisteredTasks();

		/// <summary>Every registered task that can be scheduled.</summary>
		List<TaskMetaData> GetAllSchedulableTasks();

		/// <summary>The registered task with this Guid.</summary>
		TaskMetaData GetRegisteredTaskByTaskGuid(Guid aTaskGuid);

		/// <summary>Runs the requested task and returns its response.</summary>
		TaskResponse ExecuteTask(TaskRequest aTaskRequest);
	}
}
