namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Keeps the run history of one task.
	/// </summary>
	public interface ITaskRunStatusService
	{
		/// <summary>Records the task's current run.</summary>
		void UpdateTaskRunStatus();

		/// <summary>The task's most recent recorded run, or null.</summary>
		TaskRunStatus GetTaskRunStatus();
	}
}
