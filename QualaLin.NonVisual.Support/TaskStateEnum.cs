namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// State of a task run. The value is stored as an integer in the task run history, so the
	/// order of the members must not change.
	/// </summary>
	public enum TaskStateEnum
	{
		/// <summary>The task has not run yet.</summary>
		Unknown = 0,
		/// <summary>The task is executing its work.</summary>
		Running,
		/// <summary>Termination was requested and the task has not stopped yet.</summary>
		Terminating,
		/// <summary>The task finished its work.</summary>
		Completed,
		/// <summary>The task declined to run (TaskStarting cancelled it).</summary>
		Skipped,
		/// <summary>The task was terminated before it finished.</summary>
		Cancelled,
		/// <summary>The task failed with an exception.</summary>
		Faulted
	}
}
