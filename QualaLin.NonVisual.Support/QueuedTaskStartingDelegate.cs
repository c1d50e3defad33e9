namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Called before a queued task request is passed to its task manager.
	/// </summary>
	public delegate void QueuedTaskStartingDelegate(TaskRequest aTaskRequest);
}
