using System;

namespace QualaLin.NonVisual.Support
{
	///<summary>Class defines a scheduled task that has been created to execute on a monthly basis.</summary>
	public class JobMonthly : JobBase
	{
		public JobMonthly(string aJobName, DateTime aStartDate, object aScheduledTask, TimeSpan aStartTime, JobExecutionNotification aExecutionNotification) : base(aJobName, aStartDate, aScheduledTask, aExecutionNotification){}
		
		public override JobPeriodicity Periodicity
		{
			get {return JobPeriodicity.Monthly;	}
		}

		protected override DateTime GetNextInvokeDateTime()
		{
			return NextInvokeDateTime.AddMonths(1);
		}
	}
}
