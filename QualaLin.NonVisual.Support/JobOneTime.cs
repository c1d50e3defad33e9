using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Provides the additional properties needed by a one time occurring scheduled job type.
	/// </summary>
	public class JobOneTime : JobBase
	{
		#region Data Members
		private TimeSpan _startTime;
		#endregion

		#region Public methods
		/// <summary>
		/// Time to begin execution of the job
		/// </summary>
		public TimeSpan StartTime
		{
			get { return _startTime; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Create a one time job.
		/// </summary>
		/// <param name="aJobName">A name to reference the job event</param>
		/// <param name="aStartDate">Start date</param>
		/// <param name="aScheduledTask">The task to execute</param>
		/// <param name="aStartTime">Time of day to start</param>		
		/// <param name="aExecutionNotification">Notify e-mail recipients about execution of job completion</param>
		public JobOneTime(string aJobName, DateTime aStartDate, object aScheduledTask, TimeSpan aStartTime, JobExecutionNotification aExecutionNotification) 
			: base(aJobName, aStartDate, aScheduledTask, aExecutionNotification)
		{
			_startTime = aStartTime;	// there is no end time for one time events
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Retrieves a value from the job indicating whether it can be scheduled
		/// </summary>
		public override bool CanBeScheduled
		{
			// The comparison is strict against now plus one second. Example: at 10:00:00 on the
			// start date, a start time of 10:00:01 cannot be scheduled, but 10:00:02 can.
			get { return StartDate + StartTime > EarliestPermittedInvokeDateTime; }
		}
		
		#region EarliestPermittedInvokeDateTime
		private DateTime EarliestPermittedInvokeDateTime
		{
			// This is recomputed on every read, so CanBeScheduled can turn from true to false as
			// time passes.
			get 
			{ 
				// event creation must be allowed at least 1 second in the future...not allowing immediate events
				return DateTime.Now.AddSeconds(1);
			}
		}
		#endregion

		#region Periodicity
		public override JobPeriodicity Periodicity
		{
			get { return JobPeriodicity.OneTime; }
		}
		#endregion

		#region GetNextInvokeDateTime
		protected override DateTime GetNextInvokeDateTime()
		{
			// a one-time-only job is never invoked again
			return DateTime.MaxValue;
		}
		#endregion

		#region GetInitialInvokeDateTime
		/// <summary>
		/// Calculates the date and time the job is to run for the first time.
		/// </summary>
		/// <returns>Date time the event is scheduled to run for the first time</returns>
		protected internal override DateTime GetInitialInvokeDateTime()
		{
			// A start that is no longer far enough ahead is moved to one second from now instead
			// of being rejected. The two reads of now here may differ slightly.
			return CanBeScheduled ? StartDate + StartTime : EarliestPermittedInvokeDateTime;
		}
		#endregion
		#endregion
	}
}
