using System;

namespace QualaLin.NonVisual.Support
{
	///<summary>Class defines a scheduled task that has been created to execute on a monthly basis.</summary>
	public class JobMonthly : JobBase
	{
		private TimeSpan _startTime;

		public JobMonthly(string aJobName, DateTime aStartDate, object aScheduledTask, TimeSpan aStartTime, JobExecutionNotification aExecutionNotification) : base(aJobName, aStartDate, aScheduledTask, aExecutionNotification)
		{
			_startTime = aStartTime;
		}
		
		public override JobPeriodicity Periodicity
		{
			get {return JobPeriodicity.Monthly;	}
		}

		/// <summary>
		/// The start time on the start date, moved on by whole months until it is not in the past.
		/// </summary>
		protected internal override DateTime GetInitialInvokeDateTime()
		{
			DateTime firstInvokeDateTime = StartDate.Date + _startTime;
			DateTime invokeDateTime = firstInvokeDateTime;
			for (int months = 1; invokeDateTime < DateTime.Now; months++)
				invokeDateTime = firstInvokeDateTime.AddMonths(months);
			return invokeDateTime;
		}

		protected override DateTime GetNextInvokeDateTime()
		{
			return NextInvokeDateTime.AddMonths(1);
		}
	}
}
