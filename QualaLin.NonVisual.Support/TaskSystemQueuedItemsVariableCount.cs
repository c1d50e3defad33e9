using System;

namespace QualaLin.NonVisual.Support
{
	public class TaskSystemQueuedItemsVariableCount : TaskSystemQueuedItemsBase
	{
		private	const				int								QUEUE_LIMIT = 10;

		public override	Guid					Guid { get { return new Guid("{9935A9FD-33E5-4911-B8A5-221607AA7754}"); } }
		public override	string				Name { get { return "Multi-threaded task processor"; } }
		public override	int						EstimatedCompletionTimeSeconds { get { return 100; } }
		
		// Event members

		// This event occurs when the work item queue holds fewer
		// than QUEUE_LIMIT items.
		public	event	EnqueueTaskDelegate				EnqueuingTask;

		#region Constructor
		
		public TaskSystemQueuedItemsVariableCount(TaskBase aParentTask) : base(aParentTask)
		{
		}

		public TaskSystemQueuedItemsVariableCount() : this(null)
		{
		}
		#endregion

		#region TaskSystemQueuedItemsBase methods

		protected override void DoEnqueueTask()
		{
			lock(_lock)
			{
				// Keeps at most QUEUE_LIMIT pending items; when full no request is raised to
				// subscribers.
				if(_workItemQueue.Count >= QUEUE_LIMIT)
					return;

				if(EnqueuingTask != null)
				{
					EnqueueTaskRequest request = new EnqueueTaskRequest();

					// Subscribers fill in TaskRequest; leaving it null means nothing is available
					// and nothing is queued.
					EnqueuingTask(this, request);

					if(request.TaskRequest != null)
						// Retrieved successfully.
						_workItemQueue.Enqueue(request.TaskRequest);
				}
			}
		}

		protected override	void TaskStarting(ref bool aIsCancel)
		{
			// Running without options passed through Execute falls back to the variable-count
			// defaults.
			if(_options == null)
				// Gotta create something
				_options = SystemQueuedTaskOptions.DefaultForVariableCountTask();
		}
		#endregion

		// This method stops the enqueuing of more jobs.
		public void Stop()
		{
			_isStopRequested = true;
		}

		// This method stores the options before running the base
		// TaskBase.Execute method.

		public TaskResponse Execute(SystemQueuedTaskOptions aOptions)
		{
			// Options must be set before Execute so TaskStarting sees them and skips the defaults.
			_options = aOptions;
			return Execute();
		}
	}
}
