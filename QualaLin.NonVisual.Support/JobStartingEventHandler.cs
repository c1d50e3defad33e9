namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Raised on a worker thread when a scheduled job starts.
	/// </summary>
	/// <param name="aSender">The JobBase that starts.</param>
	/// <param name="aTaskRequest">The job's ScheduledTask.</param>
	public delegate void JobStartingEventHandler(object aSender, object aTaskRequest);
}
