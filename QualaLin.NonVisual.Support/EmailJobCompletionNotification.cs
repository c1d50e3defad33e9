namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// When a job's completion is e-mailed to a recipient; stored as an integer in the job schedule.
	/// </summary>
	public enum EmailJobCompletionNotification
	{
		/// <summary>Never.</summary>
		Never = 0,
		/// <summary>When the job succeeded.</summary>
		OnSuccess = 1,
		/// <summary>When the job failed.</summary>
		OnFailure = 2,
		/// <summary>Whatever the outcome.</summary>
		Always = 3
	}
}
