namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Called when a queued task request has been answered.
	/// </summary>
	public delegate void QueuedTaskCompletedDelegate(TaskRequest aTaskRequest, TaskResponse aTaskResponse);
}
