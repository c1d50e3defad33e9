/*
 * Scheduler that loads no jobs, returns null for any job name and ignores status updates.
 */
namespace QualaLin.NonVisual.Support
{
	public sealed class TaskSchedulerNull : TaskSchedulerBase
	{
		protected override void LoadJobs()
		{
		}

		protected override JobBase LoadJob(string aJobName)
		{
			return null;
		}

		protected override void UpdateJobStatus(string aJobName, string aStatus, string aErrorDescription)
		{
		}
	}
}
