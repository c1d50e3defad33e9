namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Asks for the next request of a TaskSystemQueuedItemsVariableCount; leave
	/// aEventArgs.TaskRequest null when there is none.
	/// </summary>
	public delegate void EnqueueTaskDelegate(object aSender, EnqueueTaskRequest aEventArgs);
}
