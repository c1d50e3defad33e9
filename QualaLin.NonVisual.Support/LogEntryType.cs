namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Kind of a log entry, e.g. a task execution step. Each member has a flag of the same name in
	/// LogEntryTypeFilterEnum.
	/// </summary>
	public enum LogEntryType
	{
		/// <summary>A plain progress message (what RecordExecutionStep writes).</summary>
		Message = 0,
		/// <summary>Information.</summary>
		Info = 1,
		/// <summary>Warning.</summary>
		Warning = 2,
		/// <summary>Error.</summary>
		Error = 3,
		/// <summary>The value of a session variable.</summary>
		SessionVariable = 4
	}
}
