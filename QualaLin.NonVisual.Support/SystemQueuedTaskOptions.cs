using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Settings of a queued-items task: how many requests run at once, where they run, when the
	/// queue stops and what happens to failures.
	/// </summary>
	public class SystemQueuedTaskOptions
	{
		#region Fields

		private int _maximumSimultaneousWorkItemCount = 4;
		private StopTaskBehavior _stopTaskBehavior;
		private bool _isStopOnFirstError;
		private bool _isThrowExeptionOnError = true;
		private bool _isCollectTaskResponses = true;
		private TaskManagerLocation _executeQueuedTasksOn = TaskManagerLocation.Local;
		private Uri _customTaskManagerUri;

		#endregion

		#region Properties

		/// <summary>Most requests running at the same time (4 by default).</summary>
		public int MaximumSimultaneousWorkItemCount
		{
			get { return _maximumSimultaneousWorkItemCount; }
			set { _maximumSimultaneousWorkItemCount = value; }
		}

		/// <summary>When the task stops taking requests from its queue.</summary>
		public StopTaskBehavior StopTaskBehavior
		{
			get { return _stopTaskBehavior; }
			set { _stopTaskBehavior = value; }
		}

		/// <summary>Whether the first failed request stops the dispatching of further requests.</summary>
		public bool IsStopOnFirstError
		{
			get { return _isStopOnFirstError; }
			set { _isStopOnFirstError = value; }
		}

		/// <summary>Whether the task throws at the end when any request failed (true by default).</summary>
		public bool IsThrowExeptionOnError
		{
			get { return _isThrowExeptionOnError; }
			set { _isThrowExeptionOnError = value; }
		}

		/// <summary>Whether the responses of succeeded requests are kept (true by default).</summary>
		public bool IsCollectTaskResponses
		{
			get { return _isCollectTaskResponses; }
			set { _isCollectTaskResponses = value; }
		}

		/// <summary>Task manager that runs the requests (Local by default).</summary>
		public TaskManagerLocation ExecuteQueuedTasksOn
		{
			get { return _executeQueuedTasksOn; }
			set { _executeQueuedTasksOn = value; }
		}

		/// <summary>Address of the task manager used when ExecuteQueuedTasksOn is Custom.</summary>
		public Uri CustomTaskManagerUri
		{
			get { return _customTaskManagerUri; }
			set { _customTaskManagerUri = value; }
		}

		#endregion

		#region Defaults

		/// <summary>
		/// Options for a fixed set of requests: the task stops once its queue is empty.
		/// </summary>
		public static SystemQueuedTaskOptions DefaultForFixedCountTask()
		{
			SystemQueuedTaskOptions options = new SystemQueuedTaskOptions();
			options.StopTaskBehavior = StopTaskBehavior.StopWhenQueueIsEmpty;
			return options;
		}

		/// <summary>
		/// Options for requests supplied while the task runs: the task stops when Stop is called.
		/// </summary>
		public static SystemQueuedTaskOptions DefaultForVariableCountTask()
		{
			SystemQueuedTaskOptions options = new SystemQueuedTaskOptions();
			options.StopTaskBehavior = StopTaskBehavior.StopWhenStopTaskIsCalled;
			return options;
		}

		#endregion
	}
}
