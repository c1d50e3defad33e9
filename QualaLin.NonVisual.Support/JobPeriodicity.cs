namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// How often a scheduled job runs; stored as PeriodicityId in the job schedule.
	/// </summary>
	public enum JobPeriodicity
	{
		/// <summary>Once (JobOneTime).</summary>
		OneTime,
		/// <summary>Once a day on the scheduled days (JobDaily).</summary>
		Daily,
		/// <summary>At an interval within a daily time window (JobDailyInterval).</summary>
		DailyInterval,
		/// <summary>Once a week (JobWeekly).</summary>
		Weekly,
		/// <summary>Once a month (JobMonthly).</summary>
		Monthly
	}
}
