using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Response messages which are send from a task to a client.
	/// </summary>
	[Serializable]
	public sealed class TaskResponse
	{
		private TaskInfo _taskInfo;
		private LogEntryCollection _executionSteps = new LogEntryCollection();
		private object[] _outputParameters;
		private bool _isInitialized;


		public TaskResponse()
		{
		}


		#region Properties

		/// <summary>
		/// Info copied from the task.
		/// </summary>
		public TaskInfo TaskInfo
		{
			get
			{
				// TaskInfo throws until RecordTaskState has run, while ExecutionSteps and
				// OutputParameters are readable at any time.
				this.CheckIfInitialized();
				return _taskInfo;
			}
		}

		/// <summary>
		/// Log messages copied from the task.
		/// </summary>
		public LogEntryCollection ExecutionSteps
		{
			// Starts as an empty collection, not null, so callers can enumerate it without a
			// check.
			get { return _executionSteps; }
			internal set { _executionSteps = value; }
		}

		/// <summary>
		/// Output parameters as needed.
		/// </summary>
		public object[] OutputParameters
		{
			get { return _outputParameters; }
			set { _outputParameters = value; }
		}
		#endregion


		#region Implementation

		private void CheckIfInitialized()
		{
			if (!_isInitialized) throw new ApplicationException("Call RecordTaskState before using TaskResponse.");
		}

		/// <summary>
		/// Copy information out of the task so that it can be
		/// returned to the client.
		/// </summary>
		/// <param name="aTaskBase">Task to copy result information from.</param>
		internal void RecordTaskState(TaskBase aTaskBase)
		{
			if (aTaskBase == null) throw new ArgumentNullException("aTaskBase");

			// Only a snapshot is kept rather than the task itself, so the response can be
			// serialised back to the client without carrying the task.
			_taskInfo = aTaskBase.ToTaskInfo();
			_isInitialized = true;
		}
		#endregion
	}
}
