/*
 * Runs stored jobs on one timer-driven scheduler, held in a static field and shared by every
 * instance, and exposes start, stop, run-now and job-count operations that can be reached through
 * remoting. Start logs and asks the subclass to LoadJobs; Stop clears the scheduler. CreateJob
 * turns a stored schedule into a concrete job and hooks its starting event. When a job starts, the
 * handler runs its task and records Running and then the outcome through the subclass's
 * UpdateJobStatus. It then emails the administrator and/or a custom address as the job's
 * notification settings ask.
 */
using System;
using System.Net.Mail;
using System.Diagnostics;

namespace QualaLin.NonVisual.Support
{
	public abstract class TaskSchedulerBase : MarshalByRefObject, ITaskSchedulerRemotable, IRemoteServiceBase
	{
		public const int JOB_CATEGORY_ID = 1;

		#region JobScheduler member access
		// declared static because this is a Singleton class - there will only be one task scheduler and thus only one JobScheduler member
		private static readonly JobScheduler _jobScheduler = CreateAndInitializeNewJobScheduler();
		protected JobScheduler JobScheduler { get { return _jobScheduler; } }

		private static JobScheduler CreateAndInitializeNewJobScheduler()
		{
			JobScheduler jobScheduler = new JobScheduler();
			jobScheduler.JobActionCallBack += new JobActionEventHandler(JobScheduler_JobActionCallBack);
			return jobScheduler;
		}
		
		/// <summary>
		/// aJob is null for a cleared list and for a wakeup set on an empty list; those cases print
		/// &lt;Null&gt;.
		/// </summary>
		private static void JobScheduler_JobActionCallBack(JobActionType aJobAction, JobBase aJob, System.Collections.Generic.List<JobBase> aJobList)
		{
			Debug.WriteLine(string.Format("{0} {1} {2}   Next Run: {3}   In: {4} secs    Jobs: {5}", DateTime.Now, aJobAction, aJob == null ? "<Null>" : aJob.Name, aJob == null ? "<Null>" : aJob.NextInvokeDateTime.ToString(), aJob == null ? "<Null>" : aJob.TimeToNextInvokeTime.Seconds.ToString(), aJobList.Count));
		}
		#endregion

		#region CreateRemoteTaskSchedulerProxy
		public static ITaskSchedulerRemotable CreateRemoteTaskSchedulerProxy(Uri aServerAddress)
		{
			// The token matches the one RegisterWithRemotingService publishes
			// TaskSchedulerSqlClient under, so server address plus token reach that service.
			return Utils.CreateRemotableObjectProxy<ITaskSchedulerRemotable>(aServerAddress, TASK_SCHEDULER_REGISTERED_TASK_TOKEN);
		}
		#endregion

		#region RegisterWithRemotingService
		internal static void RegisterWithRemotingService()
		{
			// SingleCall makes a new object for each remote call; state lasts across calls only
			// because the scheduler and the started flag are static.
			System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(typeof(TaskSchedulerSqlClient), 
				TASK_SCHEDULER_REGISTERED_TASK_TOKEN, System.Runtime.Remoting.WellKnownObjectMode.SingleCall);
		}
		#endregion

		#region Start Stop
		private const string TASK_SCHEDULER_REGISTERED_TASK_TOKEN = "QualaLin.NonVisual.Support.Dll.QualaLin.NonVisual.Support.TaskSchedulerSqlClient";
		private static bool _isStarted;

		public bool IsStarted { get { return _isStarted; } }
		public bool IsAlive { get { return true; } }	// remoted object returns a sentinel value.

		public void Start()
		{
			// The flag is static, so once any instance has started, Start on any instance does
			// nothing until Stop.
			if(!_isStarted)
			{
				_isStarted = true;
				AppController.Log.Write("Task Scheduler started", "TaskScheduler", "Started");
				LoadJobs();
			}
		}

		protected abstract void LoadJobs();
		
		public void Stop()
		{
			if(_isStarted)
			{
				// Clearing the list also stops the scheduler's timer, since an empty list turns
				// its callback off.
				this.JobScheduler.ClearJobs();
				_isStarted = false;
				AppController.Log.Write("Task Scheduler stopped", "TaskScheduler", "Stopped");
			}
		}
		#endregion

		#region ExecuteJobNow
		public void ExecuteJobNow(string aJobName)
		{
			// Runs the named job on a worker thread without scheduling it; a null from LoadJob
			// does nothing.
			JobScheduler.ExecuteJobNow(LoadJob(aJobName));
		}
		#endregion

		#region ScheduledJobCount
		public int ScheduledJobCount
		{
			get { return this.JobScheduler.JobCount; }
		}
		#endregion
        
		#region CreateJob
		protected JobBase CreateJob(int aJobCategoryId, 
									string aJobName, 
									Guid aJobGuid, 
									JobPeriodicity aJobPeriodicity, 
									DateTime aStartDate, 
									TimeSpan aOneTimeEventStartTime, 
									TimeSpan aTimeRangeEventStartTime, 
									TimeSpan aTimeRangeEventFinishTime, 
									int aTimeRangeEventIntervalSeconds, 
									ScheduledDaysOfWeek aDailyEventEnabledDaysOfWeek,
									JobExecutionNotification aExecutionNotification)
		{
			// Load the task item that is to executed on a scheduled job
			TaskRequest taskRequest = new TaskRequest(aJobGuid);
			JobBase job;

			// Daily and Weekly take the day set and range start time, and DailyInterval adds the
			// interval seconds and finish time. Monthly takes only the range start time and
			// OneTime its own start time; any other periodicity throws.
			switch(aJobPeriodicity)
			{
				case JobPeriodicity.Daily:
					job = new JobDaily(aJobName, aStartDate, taskRequest, aDailyEventEnabledDaysOfWeek, aTimeRangeEventStartTime, aExecutionNotification);
					break;
				case JobPeriodicity.DailyInterval:
					job = new JobDailyInterval(aJobName, aStartDate, taskRequest, aTimeRangeEventIntervalSeconds, aDailyEventEnabledDaysOfWeek, aTimeRangeEventStartTime, aTimeRangeEventFinishTime, aExecutionNotification);
					break;
				case JobPeriodicity.Monthly:
					job = new JobMonthly(aJobName, aStartDate, taskRequest, aTimeRangeEventStartTime, aExecutionNotification);
					break;
				case JobPeriodicity.OneTime:
					job = new JobOneTime(aJobName, aStartDate, taskRequest, aOneTimeEventStartTime, aExecutionNotification);
					break;
				case JobPeriodicity.Weekly:
					job = new JobWeekly(aJobName, aStartDate, taskRequest, aDailyEventEnabledDaysOfWeek, aTimeRangeEventStartTime, aExecutionNotification);
					break;
				default:
					throw new ApplicationException("Scheduled Event Type not supported.");
			}

			// The handler casts its second argument back to TaskRequest, matching the object given
			// to the job constructor above.
			job.JobStarting += new JobStartingEventHandler(job_JobStarting);
			return job;
		}
		#endregion

		#region job_JobStarting
		abstract protected JobBase LoadJob(string aJobName);

		private void job_JobStarting(object aSender, object aTaskRequest)
		{
			// Status moves to Running, then to the task's final state or to Failed with the
			// exception message; a TaskExceptionBase still supplies its TaskResponse for the mail
			// body, while other exceptions supply none.
			NoExceptionUpdateJobStatus((JobBase)aSender, "Running", null);
			try
			{
				TaskResponse taskResponse = AppController.Task.SystemTaskManager.ExecuteTask((TaskRequest)aTaskRequest);
				NoExceptionUpdateJobStatus((JobBase)aSender, taskResponse.TaskInfo.State.ToString(), null);
				NotifyInterestedPartiesOnTaskCompletion((JobBase)aSender, null, taskResponse);
			}
			catch(TaskExceptionBase tee)
			{
				NoExceptionUpdateJobStatus((JobBase)aSender, "Failed", tee.Message);
				NotifyInterestedPartiesOnTaskCompletion((JobBase)aSender, tee, tee.TaskResponse);
			}
			catch(Exception e)
			{
				NoExceptionUpdateJobStatus((JobBase)aSender, "Failed", e.Message);
				NotifyInterestedPartiesOnTaskCompletion((JobBase)aSender, e, null);
			}
		}

		private void NoExceptionUpdateJobStatus(JobBase aJob, string aStatus, string aErrorDescription)
		{
			try
			{
				UpdateJobStatus(aJob.Name, aStatus, aErrorDescription);
			}
			catch{}	// don't allow an update job statis to cause an exception - we just want the job status updated!
		}

		protected abstract void UpdateJobStatus(string aJobName, string aStatus, string aErrorDescription);

		private void NotifyInterestedPartiesOnTaskCompletion(JobBase aJob, Exception aJobException, TaskResponse aTaskResponse)
		{
			JobExecutionNotification notification = aJob.ExecutionNotification;

			bool hadFailure = aJobException != null;
			string to = string.Empty;
			string message = aTaskResponse == null ? string.Empty : aTaskResponse.ExecutionSteps.ToMessageString();
			// For a failed 12-second production run of Nightly the subject reads * Failed (12 sec)
			// Production Job 'Nightly'.; with no response the time shows 0.
			string subject = string.Format("{0} ({1:#0} sec) {2} Job '{3}'.", hadFailure ? "* Failed" : "Completed", aTaskResponse == null ? 0 : aTaskResponse.TaskInfo.ElapsedTimeSeconds, AppController.IsRunningAsProduction ? "Production" : "Development", aJob.Name);

			// Always selects a recipient in both branches, OnFailure only here and OnSuccess only
			// in the else branch; each chosen address ends with a semicolon, so choosing both
			// gives admin;custom;.
			if(hadFailure)
			{
				// The exception message goes above any step messages from the response.
				message = string.Format("{0}{1}{2}", aJobException.Message, Environment.NewLine, message);
				// now based on several conditions, the email should be sent to the administrator and/or a specified address
				if(notification.NotificationToAdministrator == EmailJobCompletionNotification.OnFailure ||
					notification.NotificationToAdministrator == EmailJobCompletionNotification.Always)
					to += notification.AdministratorEmailAddress + ";";
				if(notification.NotificationToCustomEmailAddress == EmailJobCompletionNotification.OnFailure ||
					notification.NotificationToCustomEmailAddress == EmailJobCompletionNotification.Always)
					to += notification.CustomEmailAddress + ";";
			}
			else
			{
				if(notification.NotificationToAdministrator == EmailJobCompletionNotification.OnSuccess ||
					notification.NotificationToAdministrator == EmailJobCompletionNotification.Always)
					to += notification.AdministratorEmailAddress + ";";
				if(notification.NotificationToCustomEmailAddress == EmailJobCompletionNotification.OnSuccess ||
					notification.NotificationToCustomEmailAddress == EmailJobCompletionNotification.Always)
					to += notification.CustomEmailAddress + ";";
			}
			// With no recipient chosen, nothing is sent.
			if(string.IsNullOrEmpty(to) == false)
			{
				try
				{
					// Mail is high priority only for failures in production.
					TaskEmailMessage.SendMessage(to, subject, message, (hadFailure && AppController.IsRunningAsProduction ? MailPriority.High : MailPriority.Normal));
				}
				catch(Exception ex2)
				{
					// A send failure is logged and not rethrown, so it cannot escape the job's
					// starting handler.
					AppController.Log.WriteException(ex2);
				}
			}
		}
		#endregion
	}
}
