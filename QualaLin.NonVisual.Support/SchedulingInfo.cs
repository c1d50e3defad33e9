/*
 * Models scheduled jobs and works out when each should next run. JobBase holds a job's name, start
 * date, task object and notification setting, and keeps one next-invoke time that subclasses
 * compute. CalculateInitialInvokeDateTime sets that time once. Each later
 * CalculateNextInvokeDateTime steps on from the stored value, so the initial call must come first.
 * Jobs order by next-invoke time, and invoking one raises JobStarting on a new thread.
 * JobDailyInterval steps from its daily window start in fixed seconds, keeping the first time that
 * is not past and falls in the window, then pushes to an allowed weekday.
 */
using System;
using System.Threading;

namespace QualaLin.NonVisual.Support
{
	public abstract class JobBase : IComparable<JobBase>
	{
		object _scheduledTask;
		DateTime _startDate;
		/// <summary>
		/// Holds default(DateTime) until CalculateInitialInvokeDateTime runs, and is changed only
		/// by the two Calculate methods.
		/// </summary>
		DateTime _nextInvokeDateTime;
		
		string _name;
		JobExecutionNotification _executionNotification;

		protected JobBase(string aJobName, DateTime aStartDate, object aScheduledTask, JobExecutionNotification aExecutionNotification)
		{
			_name = aJobName;
			_startDate = aStartDate;	
			_scheduledTask = aScheduledTask;
			_executionNotification = aExecutionNotification;
		}

		public abstract JobPeriodicity Periodicity{get;}
		
		// Some JobTypes like Adhoc cannot be scheduled using SchedulerService
		public virtual bool CanBeScheduled{
			get{
				return true;
			}
		}
		
		public string Name { 
			get{
				return _name;
			}
		}

		public DateTime StartDate{
			get{
				return _startDate;
			}		
		}
		
		public object ScheduledTask{
			get{
				return _scheduledTask;
			}		
		}
		
		public DateTime NextInvokeDateTime{ 
			get{
				return _nextInvokeDateTime;
			}
		}
		
		public JobExecutionNotification ExecutionNotification { 
			get{
				return _executionNotification;
			}
		}

		/*Used once only for initialisation of the nextInvokeDate time when 
		a JobBase job is passed in by Caller to the SchedulerService to be scheduled.*/
		public void CalculateInitialInvokeDateTime(){
			_nextInvokeDateTime = GetInitialInvokeDateTime();
		}
		
		protected internal abstract DateTime GetInitialInvokeDateTime();
		
		// Used for recalculating nextInvokeDateTime time everytime a job is invoked.
		internal void CalculateNextInvokeDateTime(){
			_nextInvokeDateTime = GetNextInvokeDateTime();
		}
		
		protected abstract DateTime GetNextInvokeDateTime();
		
		/// <summary>
		/// Clamps negative waits to zero, so a job due at 10:00:00 read at 10:00:05 gives
		/// TimeSpan.Zero rather than minus five seconds.
		/// </summary>
		internal TimeSpan TimeToNextInvokeTime{
			get{ 
			TimeSpan val = NextInvokeDateTime.Subtract(System.DateTime.Now);		
			if(val < TimeSpan.Zero) val = TimeSpan.Zero;
			return val; }
		}
		
		internal void InvokeOnWorkerThread(){
			// Each invocation gets its own thread, so JobStarting handlers run there and not on
			// the caller's thread.
			new Thread( new ThreadStart(this.OnJobStarting) ).Start();
		}
		
		
		public event JobStartingEventHandler JobStarting;

		/// <summary>
		/// Handlers receive the job as sender and the ScheduledTask object as the second argument.
		/// </summary>
		private void OnJobStarting(){
			if(JobStarting != null)
				JobStarting(this, ScheduledTask);
		}
		
		#region IComparable<JobBase> Members

		/// <summary>
		/// Explicit implementation, so it is reached only through IComparable&lt;JobBase&gt;, for
		/// example by a default-comparer sort that puts the earliest next-invoke time first.
		/// </summary>
		int IComparable<JobBase>.CompareTo(JobBase aJob)
		{
			return this.NextInvokeDateTime.CompareTo(aJob.NextInvokeDateTime);
		}

		#endregion
	}



	public class JobDailyInterval : JobBase
	{
		int _intervalSeconds;
		TimeSpan _timeRangeStart;
		TimeSpan _timeRangeFinish;
		ScheduledDaysOfWeek _scheduledDaysOfWeek;
    
		public JobDailyInterval(string aJobName, DateTime aStartDate, object aScheduledTask, int aIntervalSeconds, ScheduledDaysOfWeek aScheduledDays, TimeSpan aFromTime, TimeSpan aToTime, JobExecutionNotification aExecutionNotification):base(aJobName, aStartDate, aScheduledTask, aExecutionNotification)
		{
			// The 60-second minimum and the distinct-range rule apply only while Periodicity
			// reports DailyInterval, so an override of Periodicity skips them; the weekday rule
			// always applies.
			if(aIntervalSeconds < 60 && this.Periodicity == JobPeriodicity.DailyInterval)
				throw new ApplicationException("You cannot schedule a daily interval job using an interval less than 60 seconds.");
				
			if(aScheduledDays == ScheduledDaysOfWeek.None)
				throw new ApplicationException("You must schedule the job to run on at least one day of the week.");

			if(aFromTime == aToTime && this.Periodicity == JobPeriodicity.DailyInterval)
				throw new ApplicationException("The Time Range window must be a consecutive time range. ie. From Time must be different than To Time.");
			
			_intervalSeconds = aIntervalSeconds;
			_scheduledDaysOfWeek = aScheduledDays;
			_timeRangeStart = aFromTime;
			_timeRangeFinish = aToTime;
			
		}
        
		public int IntervalSeconds{
			get{
				return _intervalSeconds;
			}		
		}
        
		public TimeSpan TimeRangeStart{
			get{
				return _timeRangeStart;
			}		
		}
		
		public TimeSpan TimeRangeFinish{
			get{
				return _timeRangeFinish;
			}		
		}

		public ScheduledDaysOfWeek ScheduledDaysOfWeek{
			get{
				return _scheduledDaysOfWeek;
			}		
		}
		
		public override JobPeriodicity Periodicity{
			get{
				return JobPeriodicity.DailyInterval;
			}
		}
		
		/// <summary>
		/// Keeps only the date of StartDate, so a StartDate at 15:30 with a range start of 08:00
		/// gives 08:00 on that same day.
		/// </summary>
		DateTime StartDateTime{
			get{
				return StartDate.Date + TimeRangeStart;
			}
		}
		
		/// <summary>
		/// Built on DateTime.Today, so the value is the local date at the moment it is read.
		/// </summary>
		DateTime TodaysStartTime {
			get{
				return DateTime.Today + TimeRangeStart;
			}
		}
		
		DateTime TodaysFinishTime {
			get{
				return DateTime.Today + TimeRangeFinish;
			}
		}
		
		DateTime TomorrowsStartTime {
			get{
				return DateTime.Today.AddDays(1) + TimeRangeStart;
			}
		}
		
		/// <summary>
		/// Example with a 900-second interval, a 08:00–17:00 range and a past start: at 09:20
		/// stepping runs 08:00, 08:15 … and settles on 09:30.
		/// </summary>
		protected internal override DateTime GetInitialInvokeDateTime()
		{
			DateTime intendedInvokeDateTime = (StartDateTime >= DateTime.Now) ? StartDateTime : DoGetNextInvokeDateTime(TodaysStartTime);
			return AdjustForScheduledDays(intendedInvokeDateTime);
		}

		protected override DateTime GetNextInvokeDateTime()
		{
			return AdjustForScheduledDays(DoGetNextInvokeDateTime(NextInvokeDateTime));
		}
		
		/// <summary>
		/// A time already in the future and inside the window comes back unchanged, so a new time
		/// is produced only once the stored one has passed. Times outside the window are skipped
		/// one whole interval at a time, so with a range of 08:00–09:00 and 3600 seconds, 09:00 is
		/// accepted and the next one found is 08:00 the following day.
		/// </summary>
		DateTime DoGetNextInvokeDateTime(DateTime aDateTime){
			DateTime nextInvokeTime = aDateTime;
			
			while(true){
			
				if(nextInvokeTime < DateTime.Now)				
					nextInvokeTime = nextInvokeTime.AddSeconds(_intervalSeconds);
					
				else if(IsInvokeTimeInTimeRange(nextInvokeTime.TimeOfDay))
					break;
					
				else 
					nextInvokeTime = nextInvokeTime.AddSeconds(_intervalSeconds);
			
			}
	
			return nextInvokeTime;
		}
		
		/// <summary>
		/// Each disallowed day moves the time to the next midnight plus the range start. With
		/// Monday–Friday, Saturday 14:00 becomes Sunday 08:00, then Monday 08:00. The result is not
		/// checked against the window again.
		/// </summary>
		DateTime AdjustForScheduledDays(DateTime aIntendedDateTime){
			DateTime adjustedTime = aIntendedDateTime;
			
			while(! CanInvokeJobOnADayOfWeek(adjustedTime.DayOfWeek)){
				adjustedTime = adjustedTime + TimeSpan.FromDays(1) - adjustedTime.TimeOfDay + TimeRangeStart;
			}

			return adjustedTime;
		}			
		
		/// <summary>
		/// OR-ing a day's flag leaves the value unchanged only when all of that flag's bits are
		/// already set.
		/// </summary>
		protected bool CanInvokeJobOnADayOfWeek(DayOfWeek aDayOfWeek){
			switch(aDayOfWeek){
				case DayOfWeek.Sunday:
				return (_scheduledDaysOfWeek | ScheduledDaysOfWeek.Sunday) == _scheduledDaysOfWeek;

				case DayOfWeek.Monday:
				return (_scheduledDaysOfWeek | ScheduledDaysOfWeek.Monday) == _scheduledDaysOfWeek;
				
				case DayOfWeek.Tuesday:
				return (_scheduledDaysOfWeek | ScheduledDaysOfWeek.Tuesday) == _scheduledDaysOfWeek;

				case DayOfWeek.Wednesday:
				return (_scheduledDaysOfWeek | ScheduledDaysOfWeek.Wednesday) == _scheduledDaysOfWeek;

				case DayOfWeek.Thursday:
				return (_scheduledDaysOfWeek | ScheduledDaysOfWeek.Thursday) == _scheduledDaysOfWeek;

				case DayOfWeek.Friday:
				return (_scheduledDaysOfWeek | ScheduledDaysOfWeek.Friday) == _scheduledDaysOfWeek;
				
				case DayOfWeek.Saturday:
				return (_scheduledDaysOfWeek | ScheduledDaysOfWeek.Saturday) == _scheduledDaysOfWeek;

				default:
				throw new ApplicationException("Enum value for Day of Week is not supported.");
			}
		}
		
		/// <summary>
		/// Both bounds are inclusive. When start is after finish the window wraps midnight, so
		/// 22:00–06:00 accepts 23:00 and 02:00 but rejects 12:00. Equal bounds take the wrap branch
		/// and accept every time.
		/// </summary>
		bool IsInvokeTimeInTimeRange(TimeSpan aInvokeTime){
			
			if(_timeRangeStart < _timeRangeFinish)
				return ( aInvokeTime >= _timeRangeStart && aInvokeTime <= _timeRangeFinish);

			 else return ( (aInvokeTime >= _timeRangeStart && aInvokeTime <= TimeSpan.FromDays(1)) || (aInvokeTime <= _timeRangeFinish && aInvokeTime >= TimeSpan.Zero) );
		}
	}
	
 
}
