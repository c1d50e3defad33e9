namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Receives each execution step a task records.
	/// </summary>
	public delegate void TaskExecutionEntryDelegate(LogEntry aTaskExecutionEntry);
}
