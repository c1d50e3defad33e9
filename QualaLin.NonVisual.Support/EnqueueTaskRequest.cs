using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Arguments of TaskSystemQueuedItemsVariableCount.EnqueuingTask: a handler puts the next
	/// request into TaskRequest, or leaves it null when there is none.
	/// </summary>
	public class EnqueueTaskRequest : EventArgs
	{
		private TaskRequest _taskRequest;

		/// <summary>The request to enqueue, or null.</summary>
		public TaskRequest TaskRequest
		{
			get { return _taskRequest; }
			set { _taskRequest = value; }
		}
	}
}
