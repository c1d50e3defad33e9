using System.Collections.Generic;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Reports what the JobScheduler did.
	/// </summary>
	/// <param name="aJobAction">What was done.</param>
	/// <param name="aJob">The job concerned, or null.</param>
	/// <param name="aJobList">The scheduler's current job list.</param>
	public delegate void JobActionEventHandler(JobActionType aJobAction, JobBase aJob, List<JobBase> aJobList);
}
