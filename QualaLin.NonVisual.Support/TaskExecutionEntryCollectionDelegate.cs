namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Receives the execution steps a task takes over from another task.
	/// </summary>
	public delegate void TaskExecutionEntryCollectionDelegate(LogEntryCollection aTaskExecutionEntries);
}
