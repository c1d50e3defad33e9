namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// What the JobScheduler did, as reported through JobActionCallBack.
	/// </summary>
	public enum JobActionType
	{
		/// <summary>A job was added.</summary>
		Created,
		/// <summary>A job was removed.</summary>
		Deleted,
		/// <summary>A job was started.</summary>
		Invoked,
		/// <summary>The timer was set for the next job.</summary>
		Scheduled,
		/// <summary>All jobs were removed.</summary>
		ClearedJobList
	}
}
