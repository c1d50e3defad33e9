using System;
using System.Threading;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Base of every task. Execute runs the task through the local task manager: TaskStarting may
	/// skip the run, the task's lock is taken, TaskRunning does the work, TaskEnding follows whatever
	/// the outcome, and the run is recorded in the task run history. A failed run throws
	/// TaskFailedException and a terminated run TaskTerminatedException; both carry the response.
	/// </summary>
	public abstract class TaskBase
	{
		#region Private Members

		private volatile TaskStateEnum _state = TaskStateEnum.Unknown;
		private volatile bool _isTerminationRequested;
		private TaskRequest _request;
		private TaskResponse _response;
		private bool _isInvokedDynamically;
		private DateTime _startTime;
		private DateTime _finishTime;
		private double _progressPercent;
		private LogEntry _lastExecutionStep;
		private Exception _exception;
		private int _threadId;
		private ITaskRunStatusService _taskRunStatusService;
		private TaskSynchronizationBase _taskSynchronizationService;

		#endregion

		#region Events

		/// <summary>Raised when the task reports progress.</summary>
		public event TaskProgressDelegate ReportingTaskProgress;

		/// <summary>Raised for each execution step the task records.</summary>
		public event TaskExecutionEntryDelegate ReportingTaskExecutionStep;

		/// <summary>Raised when the task takes over the execution steps of another task.</summary>
		public event TaskExecutionEntryCollectionDelegate ReportingTaskExecutionSteps;

		#endregion

		#region Task Definition (overridden by tasks)

		/// <summary>Identifies the task; the key of its registration.</summary>
		public abstract Guid Guid { get; }

		/// <summary>Name shown to users.</summary>
		public abstract string Name { get; }

		/// <summary>Expected run time, used for progress estimates.</summary>
		public abstract int EstimatedCompletionTimeSeconds { get; }

		/// <summary>What the task does; empty unless overridden.</summary>
		public virtual string Description
		{
			get { return string.Empty; }
		}

		/// <summary>Machine the task is meant to run on, or null for any machine.</summary>
		public virtual string TargetMachines
		{
			get { return null; }
		}

		/// <summary>Whether the task may be given a schedule.</summary>
		public virtual bool IsSchedulable
		{
			get { return false; }
		}

		/// <summary>Whether the task synchronizes data and keeps a synchronization record.</summary>
		public virtual bool IsSynchronizable
		{
			get { return false; }
		}

		/// <summary>Whether each run is recorded in the task run history.</summary>
		public virtual bool IsTrackLastRunStatus
		{
			get { return true; }
		}

		/// <summary>Whether a task manager may run the task for a TaskRequest.</summary>
		protected internal virtual bool IsAllowDynamicInvocation
		{
			get { return true; }
		}

		/// <summary>Lock the task holds while it runs; None by default.</summary>
		protected internal virtual TaskLockScope LockScope
		{
			get { return TaskLockScope.None; }
		}

		/// <summary>Key of the task's lock; the task Guid by default.</summary>
		protected internal virtual Guid LockGuid
		{
			get { return Guid; }
		}

		/// <summary>Name of the locked resource shown when the lock is held elsewhere; the task name by default.</summary>
		protected internal virtual string LockResourceName
		{
			get { return Name; }
		}

		/// <summary>Kind of the task's lock; ReadWrite by default.</summary>
		protected internal virtual LockTypeEnum LockType
		{
			get { return LockTypeEnum.ReadWrite; }
		}

		/// <summary>How often a held lock is tried again before the run fails; 0 by default.</summary>
		protected internal virtual uint LockRetryCount
		{
			get { return 0; }
		}

		/// <summary>Wait between two lock attempts; one second by default.</summary>
		protected internal virtual uint LockRetrySleepTimeMilliseconds
		{
			get { return 1000; }
		}

		/// <summary>The task's work.</summary>
		protected internal abstract void TaskRunning();

		/// <summary>Called before the run; set aIsCancel to skip it.</summary>
		protected virtual void TaskStarting(ref bool aIsCancel)
		{
		}

		/// <summary>Called after every run, whatever its final state.</summary>
		protected virtual void TaskEnding(TaskStateEnum aTaskState)
		{
		}

		#endregion

		#region Run State

		/// <summary>
		/// State of the current run. Setting Terminating asks a running task to stop; it has no
		/// effect on a task that is not running.
		/// </summary>
		public TaskStateEnum State
		{
			get { return _state; }
			internal set
			{
				if (value == TaskStateEnum.Terminating)
				{
					if (_state != TaskStateEnum.Running) return;
					_isTerminationRequested = true;
				}
				_state = value;
			}
		}

		/// <summary>Whether the run has reached a final state.</summary>
		public bool IsFinished
		{
			get
			{
				TaskStateEnum state = _state;
				return state == TaskStateEnum.Completed || state == TaskStateEnum.Skipped || state == TaskStateEnum.Cancelled || state == TaskStateEnum.Faulted;
			}
		}

		/// <summary>The request the task runs for; a request for the task itself when it is called directly.</summary>
		public TaskRequest Request
		{
			get { return _request ?? (_request = new TaskRequest(Guid)); }
			internal set { _request = value; }
		}

		/// <summary>Identifies this run: the instance Guid of its request.</summary>
		public Guid InstanceGuid
		{
			get { return Request.InstanceGuid; }
		}

		/// <summary>Whether a task manager runs the task for a TaskRequest.</summary>
		public bool IsInvokedDynamically
		{
			get { return _isInvokedDynamically; }
			internal set { _isInvokedDynamically = value; }
		}

		/// <summary>When the current run started.</summary>
		public DateTime StartTime
		{
			get { return _startTime; }
		}

		/// <summary>Run time so far, or of the finished run.</summary>
		public double ElapsedTimeSeconds
		{
			get
			{
				if (_startTime == DateTime.MinValue) return 0;
				return ((IsFinished ? _finishTime : DateTime.Now) - _startTime).TotalSeconds;
			}
		}

		/// <summary>Progress last reported, in percent.</summary>
		public double ProgressPercent
		{
			get { return _progressPercent; }
		}

		/// <summary>The execution step recorded last, or null.</summary>
		public LogEntry LastExecutionStep
		{
			get { return _lastExecutionStep; }
		}

		/// <summary>The exception the run failed or was terminated with, or null.</summary>
		public Exception Exception
		{
			get { return _exception; }
		}

		/// <summary>Managed id of the thread that ran the task.</summary>
		public int ThreadId
		{
			get { return _threadId; }
		}

		/// <summary>The response of the current run.</summary>
		protected TaskResponse Response
		{
			get { return _response ?? (_response = new TaskResponse()); }
		}

		/// <summary>Execution steps recorded in the current run.</summary>
		protected LogEntryCollection ExecutionSteps
		{
			get { return Response.ExecutionSteps; }
		}

		/// <summary>Snapshot of the task for clients.</summary>
		public TaskInfo ToTaskInfo()
		{
			return new TaskInfo(this);
		}

		#endregion

		#region Services

		/// <summary>Keeps the task's run history.</summary>
		protected ITaskRunStatusService TaskRunStatusService
		{
			get { return _taskRunStatusService ?? (_taskRunStatusService = new TaskRunStatusService(this)); }
		}

		/// <summary>Keeps the task's synchronization record.</summary>
		public TaskSynchronizationBase TaskSynchronizationService
		{
			get { return _taskSynchronizationService ?? (_taskSynchronizationService = new TaskSynchronizationSqlClient(Guid)); }
		}

		/// <summary>The task's most recent recorded run, or null when runs are not tracked.</summary>
		public TaskRunStatus GetTaskRunStatus()
		{
			return IsTrackLastRunStatus ? TaskRunStatusService.GetTaskRunStatus() : null;
		}

		#endregion

		#region Execution

		/// <summary>
		/// Runs the task and returns its response.
		/// </summary>
		public TaskResponse Execute()
		{
			_response = new TaskResponse();
			_exception = null;
			_isTerminationRequested = false;
			_progressPercent = 0;
			_lastExecutionStep = null;
			_threadId = Thread.CurrentThread.ManagedThreadId;
			_startTime = DateTime.Now;

			bool isCancel = false;
			TaskStarting(ref isCancel);
			if (isCancel)
				State = TaskStateEnum.Skipped;
			else
			{
				GlobalLockBase taskLock = null;
				try
				{
					taskLock = AcquireTaskLock();
					AppController.Task.LocalTaskManager.ExecuteTaskInternal(this);
					// A task asked to terminate that returns normally still ends as cancelled.
					if (_isTerminationRequested) State = TaskStateEnum.Cancelled;
				}
				catch (Exception exception)
				{
					_exception = exception;
					State = _isTerminationRequested ? TaskStateEnum.Cancelled : TaskStateEnum.Faulted;
				}
				finally
				{
					if (taskLock != null) taskLock.Release();
				}
			}
			_finishTime = DateTime.Now;

			TaskEnding(_state);
			if (IsTrackLastRunStatus) TaskRunStatusService.UpdateTaskRunStatus();
			_response.RecordTaskState(this);

			if (_state == TaskStateEnum.Cancelled)
				throw new TaskTerminatedException(string.Format("Task '{0}' has been terminated.", Name), _exception, _response);
			if (_state == TaskStateEnum.Faulted)
				throw new TaskFailedException(string.Format("Task '{0}' failed. {1}", Name, _exception.Message), _exception, _response);
			return _response;
		}

		/// <summary>
		/// Takes the task's lock, trying again LockRetryCount times while it is held elsewhere.
		/// Returns null when the task takes no lock.
		/// </summary>
		private GlobalLockBase AcquireTaskLock()
		{
			if (LockScope == TaskLockScope.None) return null;

			LockScope lockScope = LockScope == TaskLockScope.Application ? global::QualaLin.NonVisual.Support.LockScope.Application :
				(LockScope == TaskLockScope.BinaryExecutable ? global::QualaLin.NonVisual.Support.LockScope.Machine : global::QualaLin.NonVisual.Support.LockScope.Type);
			string lockErrorTemplate = LockResourceName + " is being run by {1} from workstation {2}. The process was started on {0:G}. Please retry in a few minutes.";
			for (uint attempt = 0; ; attempt++)
			{
				try
				{
					return new TaskGlobalServiceLock(LockGuid, LockResourceName, lockErrorTemplate, lockScope).Acquire(LockType);
				}
				catch (ResourceAlreadyLockedException)
				{
					if (attempt >= LockRetryCount) throw;
					Thread.Sleep((int)LockRetrySleepTimeMilliseconds);
				}
			}
		}

		/// <summary>Stops the task at a step when termination was requested.</summary>
		private void ThrowIfTerminating()
		{
			if (_isTerminationRequested && _state == TaskStateEnum.Terminating)
				throw new TaskTerminatedException(string.Format("Task '{0}' has been terminated.", Name), null, null);
		}

		#endregion

		#region Progress and Execution Steps

		/// <summary>Reports progress in percent.</summary>
		protected void UpdateProgress(double aProgressPercent)
		{
			ThrowIfTerminating();
			_progressPercent = aProgressPercent;
			if (ReportingTaskProgress != null) ReportingTaskProgress(aProgressPercent);
		}

		/// <summary>Records a step message under the task's name.</summary>
		protected void RecordExecutionStep(string aMessage)
		{
			RecordExecutionStep(LogEntryType.Message, Name, aMessage);
		}

		/// <summary>
		/// Records an execution step. Steps whose type the request's LogEntryTypeFilter leaves out
		/// become the last step but are neither kept nor reported.
		/// </summary>
		protected void RecordExecutionStep(LogEntryType aLogEntryType, string aCategory, string aMessage)
		{
			ThrowIfTerminating();
			LogEntry logEntry = new LogEntry(aLogEntryType, aCategory, aMessage);
			_lastExecutionStep = logEntry;
			if (!IsRecorded(aLogEntryType)) return;

			lock (Response.ExecutionSteps) Response.ExecutionSteps.Add(logEntry);
			if (ReportingTaskExecutionStep != null) ReportingTaskExecutionStep(logEntry);
		}

		/// <summary>
		/// Takes over the execution steps of another task, e.g. of a task run by this one.
		/// </summary>
		protected internal void RecordExecutionSteps(LogEntryCollection aLogEntries)
		{
			if (aLogEntries == null) return;

			LogEntryCollection recordedEntries = new LogEntryCollection();
			foreach (LogEntry logEntry in aLogEntries)
				if (IsRecorded(logEntry.LogEntryType)) recordedEntries.Add(logEntry);
			if (recordedEntries.Count == 0) return;

			lock (Response.ExecutionSteps) Response.ExecutionSteps.Add(recordedEntries);
			if (ReportingTaskExecutionSteps != null) ReportingTaskExecutionSteps(recordedEntries);
		}

		private bool IsRecorded(LogEntryType aLogEntryType)
		{
			return (Request.LogEntryTypeFilter & (LogEntryTypeFilterEnum)(1 << (int)aLogEntryType)) != 0;
		}

		#endregion
	}
}
