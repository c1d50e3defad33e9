using System;
using System.Threading;
using System.Collections.Generic;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Provides the means to create recurring or one-time job events and execute such events in the background based on user supplied file actions, packages, or other callable code objects.
	/// </summary>
	public sealed class JobScheduler
	{
		#region Data Members
		/// <summary>
		/// Wakes up the scheduler when the next job is due.  TIMER_PRECISION_ALLOWANCE_MILLISECONDS is added 
		/// to each wakeup interval so the timer does not fire before the job's invoke time.
		/// </summary>
		private Timer _timer;	
		private int TIMER_PRECISION_ALLOWANCE_MILLISECONDS = 500;
		private object _lockObject = new object();
		private List<JobBase> _jobs = new List<JobBase>();
		#endregion

		#region Public events/delegates
		public event JobActionEventHandler JobActionCallBack;
		private void OnJobAction(JobActionType aJobActionType, JobBase aJob)
		{
			if (JobActionCallBack != null)
				JobActionCallBack(aJobActionType, aJob, _jobs);
		}
		#endregion

		#region Constructors
		public JobScheduler()
		{
			// Constructor creates and initializes the timer but does not schedule anything to happen yet.
			_timer = new Timer(new TimerCallback(TimerWakeupCallback), null, Timeout.Infinite, Timeout.Infinite);
		}
		#endregion

		#region Public Methods, interaction with JobScheduler class and Jobs
		/////////////////////////
		// Public methods are the facade interface offered by the JobScheduler for outside interaction with it.
		/////////////////////////
		#region JobCount
		/// <summary>
		/// Retrieves a readonly value indicating the number of jobs currently scheduled.
		/// </summary>
		public int JobCount
		{
			get
			{
				lock(_lockObject)
				{
					return _jobs.Count;
				}
			}
		}
		#endregion
		
		#region ClearJobs
		/// <summary>
		/// Remove all currently scheduled jobs from the scheduler list.  This 
		/// method should be called to remove any jobs from the scheduler queue when it is 
		/// necessary prior to having to make changes to the jobs themselves.
		/// </summary>
		public void ClearJobs()
		{
			lock(_lockObject)
			{
				_jobs.Clear();
				OnJobAction(JobActionType.ClearedJobList, null);
				SetTimerWakeupTimeForNextJob();
			}
		}
		#endregion
		
		#region AddJob
		/// <summary>
		/// Add an event to the JobScheduler's queue of jobs to process.
		/// </summary>
		/// <param name="aJob">An object derived from JobBase indicating the job to execute and when</param>
		public void AddJob(JobBase aJob)
		{
			if (!aJob.CanBeScheduled)
				return;
			
			lock(_lockObject)
			{
				// pre-calculate the jobs first invoke date time for sorting and setting the timer next wakeup time later.
				aJob.CalculateInitialInvokeDateTime();

				// add the job and sort the list
				_jobs.Add(aJob);
				_jobs.Sort(); 

				OnJobAction(JobActionType.Created, aJob);

				// if we just added the next job for invokation, then set timer to wake up our scheduler at the right time
				if (_jobs[0] == aJob)
					SetTimerWakeupTimeForNextJob();
			}
		}
		#endregion

		#region RemoveJob
		/// <summary>
		/// Remove an event from the JobScheduler's queue of jobs to process.
		/// </summary>
		/// <param name="aJob">An object derived from JobBase indicating the job to execute and when</param>
		/// <remarks><b>NOTE: </b><i>The access and availability of this method should be limited to administrative operations.</i></remarks>
		public void RemoveJob(JobBase aJob)
		{
			// remove the job from the list
			lock(_lockObject)
			{
				_jobs.Remove(aJob);

				OnJobAction(JobActionType.Deleted, aJob);
				SetTimerWakeupTimeForNextJob();
			}
		}
		#endregion

		#region ExecuteJobNow
		/// <summary>
		/// Execute an existing job immediately.  The JobScheduler is not involved.  This method is intended for testing jobs without involving the JobScheduler.
		/// </summary>
		/// <param name="aJob">An object derived from JobBase indicating the job to execute</param>
		public static void ExecuteJobNow(JobBase aJob)
		{
			if (aJob != null)
				aJob.InvokeOnWorkerThread();
		}
		#endregion
		#endregion

		#region Private Methods, more internal maintenance of JobScheduler and Jobs
		#region TimerWakeupCallback
		private void TimerWakeupCallback(object state)
		{
			lock(_lockObject)
			{
				// The jobs are already sorted by next invoke time, just take the first one.
				JobBase job = _jobs.Count == 0 ? null : _jobs[0];

				if(job == null)	
					return;

				// the wakeup interval is capped, so the first job may not be due yet; wait again
				if(job.TimeToNextInvokeTime.TotalMilliseconds > TIMER_PRECISION_ALLOWANCE_MILLISECONDS)
				{
					SetTimerWakeupTimeForNextJob();
					return;
				}

				// calculate the next invokation before the job starts on its worker thread
				job.CalculateNextInvokeDateTime();

				// do not wait for job to finish and execute the job in another thread
				job.InvokeOnWorkerThread(); 

				OnJobAction(JobActionType.Invoked, job);	

				// a job that is never due again (a one-time job) leaves the list; otherwise
				// resort since the invoked job's next invoke time has changed
				if (job.NextInvokeDateTime == DateTime.MaxValue)
					_jobs.Remove(job);
				_jobs.Sort();

				// restart the clock to wake up when the next job is needed to be invoked.
				SetTimerWakeupTimeForNextJob();
			}
		}
		#endregion

		#region SetTimerWakeupTimeForNextJob
		/////////////////////////////
		// JobScheduler has an internal timer with a callback to wake up.
		// This method sets the timer timeout interval for the callback based on the next 
		// job due to execute.
		/////////////////////////////
		private void SetTimerWakeupTimeForNextJob()
		{
			lock(_lockObject)
			{
				// fetch the first job
				JobBase job = _jobs.Count == 0 ? null : _jobs[0];
				if(job == null)
					_timer.Change(Timeout.Infinite, Timeout.Infinite);	// turn off the timer callback
				else
				{
					//TIMER_PRECISION_ALLOWANCE_MILLISECONDS uses a buffer to ensure the trigger is fired precisely on the time, otherwise it might go off "early".
					double waitMilliseconds = Math.Max(0, Math.Min(job.TimeToNextInvokeTime.TotalMilliseconds, int.MaxValue - TIMER_PRECISION_ALLOWANCE_MILLISECONDS));
					_timer.Change(TIMER_PRECISION_ALLOWANCE_MILLISECONDS + (int)waitMilliseconds, Timeout.Infinite);	// start timer for next job
				}

				OnJobAction(JobActionType.Scheduled, job);
			}
		}
		#endregion
		#endregion
	}
}
