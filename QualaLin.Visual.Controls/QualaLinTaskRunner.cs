/*
 * Runs a registered task through a local, system or custom task manager as the background worker's
 * work. DoInitialize asks GetTaskRequest subscribers for a TaskRequest and looks up the task's
 * metadata. It copies the name and estimated time into the progress settings, validates property
 * combinations and may ask the user to confirm. The PerformWork handler executes that request and
 * stores the response, any task exception and the final state in shared fields, which DoFinalize
 * reads to log remote steps and report the outcome according to TaskCompletionHandling.
 * RunSynchronously wraps the state and output parameters in a TaskOutput, and the static
 * ExecuteTask configures and runs a new instance in one call.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using QualaLin.NonVisual.Support;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Invokes registered QualaLin tasks through a local, system or custom task manager.
	/// </summary>
	[ToolboxBitmap(typeof(QualaLinBackgroundWorker), "QualaLinBackgroundWorker.QualaLinTaskRunner.bmp")]
	public class QualaLinTaskRunner : QualaLinBackgroundWorkerBase
	{
		#region Construction and Destruction

		public QualaLinTaskRunner()
			: base()
		{
			// Both constructors wire the work handler; BackgroundWorkerCleanUp detaches it again
			// on disposal.
			WirePerformWorkEvent();
		}

		public QualaLinTaskRunner(System.ComponentModel.IContainer container)
			: base(container)
		{
			WirePerformWorkEvent();
		}

		#endregion
		#region Task Properties

		private bool _isClearLogViewerOnStartup = true;
		private bool _isReportExecutionStepsInLogViewer = true;
		private bool _isConfirmTaskStartup = true;
		private bool _isSynchronizeLogViewerCaptionWithTaskName = true;
		private TaskCompletionHandling _taskCompletionHandling = TaskCompletionHandling.AlwaysReportCompletionState;
		/// <summary>
		/// Reset to Unknown in DoInitialize, set to Running while the task executes, then to the
		/// final state in RunTask's finally block.
		/// </summary>
		QualaLin.NonVisual.Support.TaskStateEnum _taskState;
		/// <summary>
		/// Assigned only in DoInitialize, so RunTask and Cancelling use the request obtained there.
		/// </summary>
		QualaLin.NonVisual.Support.TaskRequest _taskRequest;
		QualaLin.NonVisual.Support.TaskResponse _taskResponse;
		QualaLin.NonVisual.Support.TaskMetaData _taskMetaData;
		/// <summary>
		/// Cleared in DoInitialize and set only when the task manager throws a TaskExceptionBase;
		/// the Faulted message and the None handling read its InnerException.
		/// </summary>
		QualaLin.NonVisual.Support.TaskExceptionBase _taskException;
		private GetTaskRequestEventHandler _getTaskRequest;
		private QualaLin.NonVisual.Support.TaskManagerLocation _taskManagerLocation;
		private string _nameOverride;
		private string _confirmationMessageOverride;
		private Uri _customTaskManagerUri;
		/// <summary>
		/// Lazily built proxy for _customTaskManagerUri, dropped whenever that URI changes.
		/// </summary>
		private QualaLin.NonVisual.Support.ITaskManagerRemotable _customTaskManager;

		[Browsable(false)]
		public QualaLin.NonVisual.Support.TaskStateEnum TaskState
		{
			get { return _taskState; }
		}

		[Browsable(false)]
		public QualaLin.NonVisual.Support.TaskResponse TaskResponse
		{
			get { return _taskResponse; }
		}

		[Browsable(false)]
		public Uri CustomTaskManagerUri
		{
			get { return _customTaskManagerUri; }
			set
			{
				CheckIfPropertyCanBeChanged();
				// Dropping the cached proxy makes CustomTaskManager rebuild it for the new URI on
				// next use.
				_customTaskManager = null;
				_customTaskManagerUri = value;
			}
		}

		[Description("If specified it overrides the task name. Can be used by the confirmation and completion message templates as well as the log viewer caption."), DefaultValue(null), Category("QualaLin")]
		public string NameOverride
		{
			get { return _nameOverride; }
			set
			{
				CheckIfPropertyCanBeChanged();
				_nameOverride = value;
			}
		}

		private string EffectiveTaskName
		{
			get
			{
				// A null or empty override falls back to the metadata name, so this needs
				// _taskMetaData, which DoInitialize loads before any use.
				return string.IsNullOrEmpty(this.NameOverride) ? this._taskMetaData.Name : this.NameOverride;
			}
		}

		private string EffectiveConfirmationMessage
		{
			get
			{
				// Example: with no override and task name "Import" the text is "Import?"; outside
				// production it gains two line breaks and the class name in parentheses.
				var message = string.IsNullOrEmpty(this.ConfirmationMessageOverride) ? string.Format("{0}?", EffectiveTaskName) : this.ConfirmationMessageOverride;
				if (!AppController.IsRunningAsProduction)
					message = string.Format("{0}{1}{1}({2})", message, Environment.NewLine, _taskMetaData.FullyQualifiedClassName);
				return message;
			}
		}

		[Category("QualaLin"), Description("If specified it overrides the automatically generated confirmation message."), DefaultValue(null)]
		public string ConfirmationMessageOverride
		{
			get { return _confirmationMessageOverride; }
			set
			{
				CheckIfPropertyCanBeChanged();
				_confirmationMessageOverride = value;
			}
		}

		[Description("Specifies whether to clear the Log Viewer contents on task execution startup."), DefaultValue(true), Category("QualaLin")]
		public bool IsClearLogViewerOnStartup
		{
			get { return _isClearLogViewerOnStartup; }
			set
			{
				CheckIfPropertyCanBeChanged();
				_isClearLogViewerOnStartup = value;
			}
		}

		[DefaultValue(true), Category("QualaLin"), Description("If true the task execution steps will be recorded in the log viewer. If task manager location is Local the recording occurs as the task progresses otherwise the recording happens at task completion.")]
		public bool IsReportExecutionStepsInLogViewer
		{
			get { return _isReportExecutionStepsInLogViewer; }
			set
			{
				CheckIfPropertyCanBeChanged();
				_isReportExecutionStepsInLogViewer = value;
			}
		}

		[DefaultValue(true), Category("QualaLin"), Description("Confirms before starting the task.")]
		public bool IsConfirmTaskStartup
		{
			get { return _isConfirmTaskStartup; }
			set
			{
				CheckIfPropertyCanBeChanged();
				_isConfirmTaskStartup = value;
			}
		}


		[Description("Specifies various options for reporting task status on completion. Note that when an option other than None is selected all exceptions will be always handled by the component and reported to the user."), DefaultValue(TaskCompletionHandling.AlwaysReportCompletionState), Category("QualaLin")]
		public TaskCompletionHandling TaskCompletionHandling
		{
			get { return _taskCompletionHandling; }
			set
			{
				CheckIfPropertyCanBeChanged();
				_taskCompletionHandling = value;
			}
		}

		[Description("Specifies whether to synchronize the Log Viewer caption with the task name."), DefaultValue(true), Category("QualaLin")]
		public bool IsSynchronizeLogViewerCaptionWithTaskName
		{
			get { return _isSynchronizeLogViewerCaptionWithTaskName; }
			set
			{
				CheckIfPropertyCanBeChanged();
				_isSynchronizeLogViewerCaptionWithTaskName = value;
			}
		}

		[DefaultValue(QualaLin.NonVisual.Support.TaskManagerLocation.Local), Category("QualaLin"), Description("Determines whether the task is executed locally or by the system task manager.")]
		public QualaLin.NonVisual.Support.TaskManagerLocation TaskManagerLocation
		{
			get { return _taskManagerLocation; }
			set
			{
				CheckIfPropertyCanBeChanged();
				_taskManagerLocation = value;
			}
		}

		private QualaLin.NonVisual.Support.ITaskManagerRemotable CustomTaskManager
		{
			get
			{
                // Created on first access from the current URI and reused until the URI setter
                // clears it.
                if (_customTaskManager == null)
                    _customTaskManager = AppController.Task.RemoteTaskManager(_customTaskManagerUri);
				return _customTaskManager;
			}
		}

		private QualaLin.NonVisual.Support.ITaskManagerRemotable TargetTaskManager
		{
			// Local uses LocalTaskManager, System uses SystemTaskManager, and any other location
			// uses the custom proxy.
			get { return _taskManagerLocation == QualaLin.NonVisual.Support.TaskManagerLocation.Local ? AppController.Task.LocalTaskManager : (_taskManagerLocation == QualaLin.NonVisual.Support.TaskManagerLocation.System ? AppController.Task.SystemTaskManager : CustomTaskManager); }
		}

		[Description("Supply task request for the task to run."), Category("QualaLin")]
		public event GetTaskRequestEventHandler GetTaskRequest
		{
			// Handlers are stored in a private delegate so DoGetTaskRequest can test for
			// subscribers and invoke them directly.
			add { _getTaskRequest += value; }
			remove { _getTaskRequest -= value; }
		}

		private void WirePerformWorkEvent()
		{
			_performWork += qualaLinBackgroundWorker_PerformWork;
		}
		 
		private void qualaLinBackgroundWorker_PerformWork(QualaLin.NonVisual.Support.AsyncWorkerBase aAsyncWorker)
		{
			RunTask();
			// The response goes out as a one-element array, holding null when no response was
			// produced.
			aAsyncWorker.OutputParameters = new object[]{_taskResponse};
		}

		#endregion
		#region Task run code

		private void RunTask()
		{
			// Clearing happens only when steps are reported, so a log viewer that is not used
			// keeps its contents.
			if (this.IsClearLogViewerOnStartup && this.IsReportExecutionStepsInLogViewer)
				AppHost.LogViewer.Clear();

			if (this.IsReportExecutionStepsInLogViewer)
			{
				// With caption synchronization off the viewer is shown with an empty caption.
				AppHost.LogViewer.Show(this.IsSynchronizeLogViewerCaptionWithTaskName ? this.EffectiveTaskName : string.Empty);
			    AppHost.LogViewer.Add(LogEntryType.Message, this.EffectiveTaskName, "Starting");
			}

			// A floating bar's status text is reset before the run; DoInitialize has already
			// assigned _iProgressBar for this type.
			if (this.ProgressBarType == ProgressBarTypeEnum.Floating)
				_iProgressBar.Update(string.Empty);

			try
			{
				// Only the local manager receives the progress and step callbacks; other managers
				// get the bare request, so their steps are logged in DoFinalize and their progress
				// must come from the expected completion time.
				_taskState = QualaLin.NonVisual.Support.TaskStateEnum.Running;
				// Background processing cannot take place with UI thread with Windows Forms due to Message.Pump issue. That's why this code is here and not within ..._base project which does not refer to DevExpress API.
				if (this.TaskManagerLocation == QualaLin.NonVisual.Support.TaskManagerLocation.Local)
					_taskResponse = AppController.Task.LocalTaskManager.ExecuteTask(_taskRequest, this.TaskProgressCallback, this.TaskExecutionStepCallback, this.TaskExecutionStepsCallback);
				else
					_taskResponse = TargetTaskManager.ExecuteTask(_taskRequest);
			}
			catch (QualaLin.NonVisual.Support.TaskExceptionBase TaskExceptionBase)
			{
				// Only TaskExceptionBase is caught; the response it carries, possibly null,
				// becomes the run's response.
				_taskException = TaskExceptionBase;
				_taskResponse = _taskException.TaskResponse;
			}
			finally
			{
				// A missing response counts as Faulted; otherwise the state reported in the
				// response's TaskInfo is taken.
				_taskState = _taskResponse == null ? QualaLin.NonVisual.Support.TaskStateEnum.Faulted : _taskResponse.TaskInfo.State;
			}
		}

		private QualaLin.NonVisual.Support.TaskProgressDelegate TaskProgressCallback
		{
			get 
			{
				// No progress callback is passed unless the task supplies progress and a bar
				// exists.
				if (this.ProgressBarUpdateSource == QualaLin.NonVisual.Support.ProgressBarUpdateSourceEnum.SuppliedByTask && this.ProgressBarType != ProgressBarTypeEnum.None) 
					return aProgressPercent => _iProgressBar.Update(aProgressPercent);
				return null;
			}
		}

		private QualaLin.NonVisual.Support.TaskExecutionEntryDelegate TaskExecutionStepCallback
		{
			get 
			{
				// The log viewer takes precedence: when steps are reported they go there and never
				// to the bar; otherwise each step's message becomes the bar's status text.
				if (this.IsReportExecutionStepsInLogViewer)
					return aTaskExecutionEntry => AppHost.LogViewer.Add(aTaskExecutionEntry);
				if (this.ProgressBarType != ProgressBarTypeEnum.None)
					return aTaskExecutionEntry => _iProgressBar.Update(aTaskExecutionEntry.Message);
				return null;
			}
		}

		private QualaLin.NonVisual.Support.TaskExecutionEntryCollectionDelegate TaskExecutionStepsCallback
		{
			get
			{
				// Batches of steps are only forwarded when the log viewer is in use.
				if (this.IsReportExecutionStepsInLogViewer)
					return aTaskExecutionEntries => AppHost.LogViewer.AddRange(aTaskExecutionEntries);
				return null;
			}
		}

		#endregion
		#region Reporting results

		private string TaskCompletionMessage
		{
			get
			{
				// Depends on TaskState set by RunTask, so it is meaningful only after the work has
				// run.
				switch (TaskState) 
				{
                    case QualaLin.NonVisual.Support.TaskStateEnum.Skipped:
						// Skipped synchronizable tasks are reported as needing no synchronization;
						// other skipped tasks as not started.
						return this._taskMetaData.IsSynchronizable ? "No synchronization required" : string.Format("{0} has not started", EffectiveTaskName);
                    case QualaLin.NonVisual.Support.TaskStateEnum.Completed:
						// Elapsed time is shown with two decimals, for example 3.456 seconds
						// becomes "3.46 sec".
						return string.Format("{0} completed successfully in {1:#0.00} sec", EffectiveTaskName, _taskResponse.TaskInfo.ElapsedTimeSeconds);
                    case QualaLin.NonVisual.Support.TaskStateEnum.Cancelled:
						return string.Format("{0} has been cancelled", EffectiveTaskName);
                    case QualaLin.NonVisual.Support.TaskStateEnum.Faulted:
						// The message shows the full inner exception of the stored task exception.
						return string.Format("{0} failed.{1}{1}{2}", EffectiveTaskName, Environment.NewLine, QualaLin.NonVisual.Support.Utils.GetFullExceptionMessage(_taskException.InnerException));
					default:
						return string.Format("Unexpected task completion state {0}", TaskState);
				}
			}
		}

		private LogEntryType LogEntryTypeForTaskState
		{
			get
			{
				// Skipped and Completed map to Info, Cancelled and Faulted to Warning, and any
				// other state to SessionVariable.
				switch (TaskState)
				{
                    case QualaLin.NonVisual.Support.TaskStateEnum.Skipped:
					case QualaLin.NonVisual.Support.TaskStateEnum.Completed:
                        return LogEntryType.Info;
					case QualaLin.NonVisual.Support.TaskStateEnum.Cancelled:
                        return LogEntryType.Warning;
					case QualaLin.NonVisual.Support.TaskStateEnum.Faulted:
                        return LogEntryType.Warning;
					default:
                        return LogEntryType.SessionVariable;
				}
			}
		}
		#endregion
		#region Validation

		private void ValidatePropertyCombinations()
		{
			// Remote managers get no progress callback, so task-supplied progress is refused for
			// them.
			if (this.TaskManagerLocation != QualaLin.NonVisual.Support.TaskManagerLocation.Local && this.ProgressBarUpdateSource == QualaLin.NonVisual.Support.ProgressBarUpdateSourceEnum.SuppliedByTask)
				throw new ApplicationException("When TaskManagerLocation is System or Custom the ProgressBarUpdateSource must be set to ProgressBarUpdateSourceEnum.SuppliedByExpectedCompletionTime.");
			// A floating bar is only allowed together with a disabled host.
			if (!this.IsDisableAppHost && this.ProgressBarType == ProgressBarTypeEnum.Floating)
				throw new ApplicationException("When ProgressBarType == ProgressBarTypeEnum.Floating the AppHost must be disabled.");
		}

		private QualaLin.NonVisual.Support.TaskRequest DoGetTaskRequest()
		{
			if (_getTaskRequest == null)
				throw new ApplicationException("In order to run the task the GetTaskRequest event handler must be defined.");

			GetTaskRequestEventHandlerArgs EventArgs = new GetTaskRequestEventHandlerArgs();
			// All subscribers share one args object, so the request left after the last handler
			// runs is the one used.
			_getTaskRequest(this, EventArgs);

			if (EventArgs.TaskRequest == null)
				throw new ApplicationException("In order to run the task a TaskRequest must be assigned in the GetTaskRequest event handler.");

			// Reporting steps ORs Message into whatever filter the request already had; otherwise
			// the filter is forced to None.
			if (this.IsReportExecutionStepsInLogViewer)
				EventArgs.TaskRequest.LogEntryTypeFilter = EventArgs.TaskRequest.LogEntryTypeFilter | QualaLin.NonVisual.Support.LogEntryTypeFilterEnum.Message;
			else
				EventArgs.TaskRequest.LogEntryTypeFilter = QualaLin.NonVisual.Support.LogEntryTypeFilterEnum.None;

			return EventArgs.TaskRequest;
		}

		#endregion
		#region BackgroundWorkerBase overrides

		protected override void BackgroundWorkerCleanUp()
		{
			_performWork -= qualaLinBackgroundWorker_PerformWork;
		}

		protected override void Cancelling()
		{
			// The worker is cancelled first, then the target manager is asked to terminate this
			// request's instance by its InstanceGuid.
			_asyncWorker.Cancel();
			try { TargetTaskManager.TerminateTask(_taskRequest.InstanceGuid); }
			catch { } // This is best efforts basis in case the task was terminated already.
		}

		protected override bool DoInitialize()
		{
			// The base step throws when no AppHost resolves and picks the progress bar before the
			// request is fetched.
			base.DoInitialize();
			this._taskRequest = DoGetTaskRequest();
			try
			{
				this._taskMetaData = TargetTaskManager.GetRegisteredTaskByTaskGuid(_taskRequest.TaskGuid);
			}
			catch(Exception exception)
			{
				// Lookup failures are rethrown only with None handling; otherwise they are logged,
				// shown as a warning and the method returns false instead of throwing.
				if (this._taskCompletionHandling == TaskCompletionHandling.None)
					throw;
				AppController.Log.WriteException(exception);
				AppController.MessageBox.ShowWarning(string.Format("Cannot complete requested operation. Please contact MIS to resolve this issue.{1}{1}Error details:{1}{0}", exception.Message, Environment.NewLine));
				return false;
			}
			// The task's estimate replaces the default 60 seconds, and its effective name becomes
			// both the bar caption and the auto-update status.
			this._expectedCompletionTimeSeconds = this._taskMetaData.EstimatedCompletionTimeSeconds;
			_progressCaption = EffectiveTaskName;
			_progressStatusForAutoUpdate = EffectiveTaskName;
			// Clearing the exception and state keeps a previous run's outcome from leaking into
			// this one.
			_taskException = null;
			_taskState = QualaLin.NonVisual.Support.TaskStateEnum.Unknown;
			// Validation runs before confirmation, so an invalid combination fails without asking
			// the user.
			this.ValidatePropertyCombinations();

			if (this.IsConfirmTaskStartup)
				return AppController.MessageBox.ShowQuestion(this.EffectiveConfirmationMessage) == QualaLin.NonVisual.Support.QualaLinDialogResult.Yes;
			return true;
		}

		protected override bool DoFinalize()
		{
			// Remote runs had no step callbacks, so their recorded steps are added to the log
			// here, once the response is known.
			if (this.TaskManagerLocation != QualaLin.NonVisual.Support.TaskManagerLocation.Local && this.IsReportExecutionStepsInLogViewer && this._taskResponse != null)
				AppHost.LogViewer.AddRange(_taskResponse.ExecutionSteps);

			switch (this.TaskCompletionHandling)	
			{
				case QualaLin.Visual.Controls.TaskCompletionHandling.None:
					// With None handling the inner exception, not the task exception wrapper, is
					// rethrown and no message is shown.
					if (_taskException != null)
						throw _taskException.InnerException;
					break;
				case QualaLin.Visual.Controls.TaskCompletionHandling.AlwaysReportCompletionState:
					AppController.MessageBox.Show(LogEntryTypeForTaskState, TaskCompletionMessage);
					break;
			    case QualaLin.Visual.Controls.TaskCompletionHandling.ReportTaskFailureAndTermination:
			        // Only Faulted and Cancelled are reported; Completed and Skipped stay silent.
			        if (this.TaskState == QualaLin.NonVisual.Support.TaskStateEnum.Faulted || this.TaskState == QualaLin.NonVisual.Support.TaskStateEnum.Cancelled)
			            AppController.MessageBox.Show(LogEntryTypeForTaskState, TaskCompletionMessage);
			        break;
			}

			// Success means a response exists and its state is Completed or Skipped.
			return _taskResponse != null && (_taskResponse.TaskInfo.State == QualaLin.NonVisual.Support.TaskStateEnum.Completed || _taskResponse.TaskInfo.State == QualaLin.NonVisual.Support.TaskStateEnum.Skipped);
		}
		#endregion
		#region IRunnableComponent implementation

		/// <summary>
		/// Executes the task synchronously.
		/// </summary>
		/// <param name="aIdleProcessor">Specifies the UI framework relevant idle processing instance.</param>
		/// <returns>Instance of TaskOutput with the task result.</returns>
		new public TaskOutput RunSynchronously(QualaLin.NonVisual.Support.IdleProcessorBase aIdleProcessor)
		{
			base.RunSynchronously(aIdleProcessor);
			// A null response yields null output parameters; otherwise they are cast to an object
			// array.
			return new TaskOutput(TaskState, TaskResponse == null ? null : (object[])TaskResponse.OutputParameters);
		}

		#endregion
		#region Static ExecuteTask method

		/// <summary>
		/// Creates an instance of QualaLinTaskRunner and executes it according to settings and returns TaskOutput
		/// </summary>
		internal static TaskOutput ExecuteTask(PluggableUserControlBase aPluggableUserControl, QualaLin.NonVisual.Support.TaskRequest aTaskRequest, bool aIsDisableAppHost, ProgressBarTypeEnum aProgressBarType, QualaLin.NonVisual.Support.ProgressBarUpdateSourceEnum aProgressBarUpdateSource, bool aCanCancel, QualaLin.NonVisual.Support.TaskManagerLocation aTaskManagerLocation, string aNameOverride, string aConfirmationMessageOverride, bool aIsClearLogViewerOnStartup, bool aIsReportExecutionStepsInLogViewer, bool aIsConfirmTaskStartup, TaskCompletionHandling aTaskCompletionHandling, bool aIsSynchronizeLogViewerCaptionWithTaskName, Uri aCustomTaskManagerUri)
		{
			QualaLinTaskRunner QualaLinTaskRunner = new QualaLinTaskRunner();
			// Setting ComponentHost first registers the runner with the control and gives it the
			// AppHost it needs during initialization.
			QualaLinTaskRunner.ComponentHost = aPluggableUserControl;
			QualaLinTaskRunner.IsDisableAppHost = aIsDisableAppHost;
			QualaLinTaskRunner.ProgressBarType = aProgressBarType;
			QualaLinTaskRunner.ProgressBarUpdateSource = aProgressBarUpdateSource;
			QualaLinTaskRunner.CanCancel = aCanCancel;
			QualaLinTaskRunner.TaskManagerLocation = aTaskManagerLocation;
			QualaLinTaskRunner.NameOverride = aNameOverride;
			QualaLinTaskRunner.ConfirmationMessageOverride = aConfirmationMessageOverride;
			QualaLinTaskRunner.IsClearLogViewerOnStartup = aIsClearLogViewerOnStartup;
			QualaLinTaskRunner.IsReportExecutionStepsInLogViewer = aIsReportExecutionStepsInLogViewer;
			QualaLinTaskRunner.IsConfirmTaskStartup = aIsConfirmTaskStartup;
			QualaLinTaskRunner.TaskCompletionHandling = aTaskCompletionHandling;
			QualaLinTaskRunner.CustomTaskManagerUri = aCustomTaskManagerUri;
			QualaLinTaskRunner.IsSynchronizeLogViewerCaptionWithTaskName = aIsSynchronizeLogViewerCaptionWithTaskName;
			// The handler always supplies the caller's request, so DoGetTaskRequest never sees a
			// null unless the caller passed null.
			QualaLinTaskRunner.GetTaskRequest += (aSender, aEventArgs) => aEventArgs.TaskRequest = aTaskRequest;
			return QualaLinTaskRunner.RunSynchronously(new WindowsFormsIdleProcessor());
		}
		#endregion
	}

	#region TaskCompletionHandling enumerated type
	/// <summary>
	/// Provides the various options for reporting task status on completion.
	/// </summary>
	/// <remarks>
	/// Note that when an option other than None is selected all excaptions will be always handled by the component and reported to the user.
	/// </remarks>
	public enum TaskCompletionHandling
	{
		/// <summary>
		/// Does not report any information to the user and passes any exceptions back to the calling application.
		/// </summary>
		None = 1,
		/// <summary>
		/// Always reports task completion status to user including success, failure and termination.
		/// </summary>
		AlwaysReportCompletionState = 2,
		/// <summary>
		/// Reports task faults and terminations only.
		/// </summary>
		ReportTaskFailureAndTermination = 3
	};
	#endregion
}
