using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace QualaLin.NonVisual.Support
{
    public abstract class TaskSystemQueuedItemsBase : TaskBase
    {
        public TaskSystemQueuedItemsBase() : this(null) { }

        protected TaskSystemQueuedItemsBase(TaskBase aParentTask) : base()
        {
            this._parentTask = aParentTask;
        }

        protected internal override bool IsAllowDynamicInvocation { get { return false; } }

        /// <summary>
        /// Work queue
        /// </summary>
        protected Queue<TaskRequest> _workItemQueue = new Queue<TaskRequest>();

        /// <summary>
        /// Lock object to ensure thread synchronization when running the task.
        /// </summary>
        protected readonly object _lock = new object();

        /// <summary>
        /// An array of the requests that were responded to without error.
        /// </summary>
        public TaskRequestResponseDictionary Responses
        {
            get { return this._responses; }
        }

        /// <summary>
        /// An array of the requests that were responded to with a fault.
        /// </summary>
        public TaskRequestExceptionDictionary Errors
        {
            get { return this._errors; }
        }

        public bool HasErrors { get { return (this._errors.Count > 0); } }
        
        /// <summary>
        /// List of running tasks.
        /// </summary>
        private List<TaskRequest> _runningTaskList = new List<TaskRequest>();

        /// <summary>
        /// TaskRequestResponseDictionary
        /// </summary>
        private TaskRequestResponseDictionary _responses = new TaskRequestResponseDictionary();

        /// <summary>
        /// TaskRequestExceptionDictionary
        /// </summary>
        private TaskRequestExceptionDictionary _errors = new TaskRequestExceptionDictionary();

        /// <summary>
        /// Options for the current task.
        /// </summary>
        protected SystemQueuedTaskOptions _options;

        /// <summary>
        /// Signal to indicate that no queued task is running
        /// </summary>
        private EventWaitHandle _completionEvent = new ManualResetEvent(false);

        protected bool _isStopRequested;

        protected int _executingTaskCount;
        protected int _executedTaskCount;

        private TaskBase _parentTask;

        private QueuedTaskStartingDelegate myQueuedTaskStartingDelegate;
        private QueuedTaskCompletedDelegate myQueuedTaskCompletedDelegate;

        /// <summary>
        /// Allows applications to take specific actions before a queued task 
        /// is executed. This event will be called before the task request is adminted
        /// to the task manager.
        /// </summary>
        public event QueuedTaskStartingDelegate QueuedTaskStarting
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.myQueuedTaskStartingDelegate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.myQueuedTaskStartingDelegate -= value; }
        }

        /// <summary>
        /// Allows applications to take specific actions when a queued task has completed.
        /// </summary>
        public event QueuedTaskCompletedDelegate QueuedTaskCompleted
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.myQueuedTaskCompletedDelegate += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.myQueuedTaskCompletedDelegate -= value; }
        }

        protected internal override void TaskRunning()
        {
            // Derived classes must set _options before running; every scheduling decision below
            // reads it.
            if (this._options == null) throw new ArgumentNullException("_options");

            // Each pass lets derived classes enqueue work and then starts at most one work item.
            // The 100 ms sleep therefore limits the start rate to about ten items per second.
            while (this.State == TaskStateEnum.Running)
            {
                lock (this._lock)
                {
                    this.DoEnqueueTask();

                    if (this.CanRunQueuedTask()) this.DequeueTaskAndRunOnWorkerThread();
                    if (this.ShouldStopProcessingQueuedTasks()) break;
                }
                Thread.Sleep(100);
            }

            // The loop may stop while workers are still running, so results are published only
            // after the completion event fires.
            this.WaitForQueuedJobsToFinish();

            this.Response.OutputParameters = new object[] { this._responses, this._errors };

            this.RecordExecutionStepsFromChildTasks();

            this.ProcessErrors();
        }

        protected virtual void DoEnqueueTask()
        {
            // Leaving an empty implementation so that derived classes can enqueue items inside while
            // this loop is running on the main thread.
        }

        /// <summary>
        /// Halts execution until all Queued Jobs are processed.
        /// </summary>
        private void WaitForQueuedJobsToFinish()
        {
            this.RecordExecutionStep("Waiting for queued tasks to finish");
            // The event is set when a worker finishes and leaves the running list empty, or here
            // when nothing is running.
            lock (this._lock) if (this._runningTaskList.Count == 0) this._completionEvent.Set();
            this._completionEvent.WaitOne();
            // The handle is reset after the wait, so a second run of the same instance can use it.
            this._completionEvent.Reset();
            Thread.Sleep(100);
        }

        private void RecordExecutionStepsFromChildTasks()
        {
            if (this._parentTask != null) this._parentTask.RecordExecutionSteps(this.ExecutionSteps);
        }

        private void ProcessErrors()
        {
            if (this._options.IsThrowExeptionOnError && (this._errors.Count > 0)) this.DoThrowExceptionOnError();
        }

        protected virtual void DoThrowExceptionOnError()
        {
            var errorMessages = new StringBuilder();
            foreach (var errorNameValue in this.Errors)
                errorMessages.AppendLine(Utils.GetFullExceptionMessage(errorNameValue.Value));
            throw new ApplicationException(errorMessages.ToString());
        }

        private bool CanRunQueuedTask()
        {
            lock (this._lock) // Lock to synchronize thread safe object access.
            {
                // Limits concurrency: with a maximum of 4 and 4 items running, queued items wait
                // until a worker finishes.
                return (this._workItemQueue.Count > 0 && this._runningTaskList.Count < this._options.MaximumSimultaneousWorkItemCount);
            }
        }

        private bool ShouldStopProcessingQueuedTasks()
        {
            lock (this._lock) // Lock to synchronize thread safe object access.
            {
                // With StopWhenQueueIsEmpty, an empty queue on the first pass stops the loop
                // before any item has been added.
                if ((this._options.StopTaskBehavior == StopTaskBehavior.StopWhenQueueIsEmpty) && (this._workItemQueue.Count <= 0)) return true;
                if ((this._options.StopTaskBehavior == StopTaskBehavior.StopWhenStopTaskIsCalled) && this._isStopRequested) return true;
                // Stopping on the first error stops dispatching new items; items already running
                // still finish before TaskRunning returns.
                if (this._options.IsStopOnFirstError && this.HasErrors) return true;
                return false;
            }
        }

        private void DequeueTaskAndRunOnWorkerThread()
        {
            TaskRequest curRequest;
            lock (this._lock) // Lock to synchronize thread safe object access.
            {
                // The worker receives the request as its only input parameter;
                // asyncWorker_StateChanged uses that same object to remove it from the running
                // list.
                curRequest = this._workItemQueue.Dequeue();
                this._runningTaskList.Add(curRequest);
                this._completionEvent.Reset();
            }
            AsyncDelegateGenericWorker worker = new AsyncDelegateGenericWorker();
            worker.PerformWork += new AsyncWorkerPerformWorkDelegate(this.asyncWorker_PerformWork);
            worker.StateChanged += new AsyncWorkerStateChangedDelegate(this.asyncWorker_StateChanged);
            worker.RunAsynchronously(new object[] { curRequest });
        }

        private void asyncWorker_StateChanged(AsyncWorkerBase aAsyncWorker, AsyncWorkerStateChangedEventHandlerArgs aEventArgs)
        {
            if (aEventArgs.IsTaskFinished)
            {
                lock (this._lock) // Lock to synchronize thread safe object access.
                {
                    this._runningTaskList.Remove((TaskRequest)aAsyncWorker.InputParameters[0]);
                    if (this._runningTaskList.Count == 0) this._completionEvent.Set();
                }
            }
        }

        private void asyncWorker_PerformWork(AsyncWorkerBase aAsyncWorker)
        {
            TaskRequest curRequest = (TaskRequest)aAsyncWorker.InputParameters[0];
            try
            {
                this.OnQueuedTaskStarting(curRequest);
                TaskResponse curResponse = this.TargetTaskManager.ExecuteTask(curRequest);
                this.OnQueuedTaskCompleted(curRequest, curResponse);
                // Responses and errors are filled from worker threads under _lock.
                if (this._options.IsCollectTaskResponses) lock (this._lock) this._responses.Add(curRequest, curResponse);
                this.RecordExecutionSteps(curResponse.ExecutionSteps);
            }
            catch (TaskExceptionBase exp)
            {
                // Task exceptions are recorded in Errors with the steps of their response.
                lock (this._lock) this._errors.Add(curRequest, exp);
                if (exp.TaskResponse != null) this.RecordExecutionSteps(exp.TaskResponse.ExecutionSteps);
            }
            catch (Exception exp)
            {
                // Any other exception is logged and recorded in Errors too, so it counts toward
                // HasErrors and stop-on-first-error.
                AppController.Log.WriteException(exp);
                lock (this._lock) this._errors.Add(curRequest, exp);
            }
        }

        private ITaskManagerRemotable TargetTaskManager
        {
            get
            {
                // Any location other than Local or System uses CustomTaskManagerUri for a remote
                // task manager.
                return 
                    (this._options.ExecuteQueuedTasksOn == TaskManagerLocation.Local) ? AppController.Task.LocalTaskManager : 
                    (this._options.ExecuteQueuedTasksOn == TaskManagerLocation.System) ? AppController.Task.SystemTaskManager : 
                    AppController.Task.RemoteTaskManager(this._options.CustomTaskManagerUri);
            }
        }

        private void OnQueuedTaskStarting(TaskRequest aTaskRequest)
        {
            // The counter is incremented outside _lock from several worker threads at once, so
            // step numbers can repeat.
            this.RecordExecutionStep(string.Format("Starting queued task {0}", ++this._executingTaskCount));

            if (this.myQueuedTaskStartingDelegate != null)
            {
                try { this.myQueuedTaskStartingDelegate(aTaskRequest); }
                catch (Exception exp) { AppController.Log.WriteException(exp); }
            }
        }

        private void OnQueuedTaskCompleted(TaskRequest aTaskRequest, TaskResponse aTaskResponse)
        {
            this.RecordExecutionStep(string.Format("Completed queued task {0}", ++this._executedTaskCount));

            if (this.myQueuedTaskCompletedDelegate != null)
            {
                try
                {
                    this.myQueuedTaskCompletedDelegate(aTaskRequest, aTaskResponse);
                }
                catch (Exception exp) { AppController.Log.WriteException(exp); }
            }
        }
        
        protected override void TaskEnding(TaskStateEnum aTaskState)
        {
            base.TaskEnding(aTaskState);
            // Only a terminated task aborts its in-flight requests; other ending states let them
            // run on.
            if (aTaskState == TaskStateEnum.Cancelled) this.AbortAllRunningTasks();
        }

        private void AbortAllRunningTasks()
        {
            TaskRequest[] requestList;
            // The running list is copied under the lock, so remote termination calls run without
            // holding it.
            lock (this._lock) requestList = this._runningTaskList.ToArray();
            Array.ForEach<TaskRequest>(requestList, (aRequest) =>
            {
                try { if (aRequest != null) this.TargetTaskManager.TerminateTask(aRequest.InstanceGuid); }
                catch (Exception exp) { AppController.Log.WriteException(exp); }
            });
        }
    }
}
