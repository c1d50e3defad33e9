namespace QualaLin.BusinessObjects.General
{
	/// <summary>
	/// Category of a job schedule; stored as JobCategoryId in [QualaLin.JobSchedule].
	/// </summary>
	public enum JobCategoryEnum
	{
		/// <summary>A scheduled task run by the task scheduler (TaskSchedulerBase.JOB_CATEGORY_ID).</summary>
		ScheduledTask = 1
	}
}
