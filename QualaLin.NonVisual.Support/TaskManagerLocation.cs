namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Task manager that executes a task request.
	/// </summary>
	public enum TaskManagerLocation
	{
		/// <summary>The task manager of this process (AppController.Task.LocalTaskManager).</summary>
		Local,
		/// <summary>The system task manager (AppController.Task.SystemTaskManager).</summary>
		System,
		/// <summary>The task manager at a given address.</summary>
		Custom
	}
}
