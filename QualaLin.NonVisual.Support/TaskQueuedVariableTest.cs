/*
 * Test task that runs a variable-count queued task processor and answers each of its enqueue
 * requests with a request for one fixed task Guid with no arguments.
 */
using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Support
{
	public class TaskQueuedVariableTest : TaskBase
	{
		public	override Guid			Guid {get {return new Guid("{1E26914C-5777-42b5-98ED-26D350B2248B}");}}
		public	override string		Name {get {return "=Test TaskQueuedVariableTest=";}}
		public	override	int		EstimatedCompletionTimeSeconds{get{return 10;}}

		protected	internal	override	void		TaskRunning()
		{			
			TaskSystemQueuedItemsVariableCount task = new TaskSystemQueuedItemsVariableCount();

			task.EnqueuingTask += new EnqueueTaskDelegate(task_EnqueuingTask);

			task.Execute();
		}

		private void task_EnqueuingTask(object aSender, EnqueueTaskRequest aEventArgs)
		{
			// The processor raises this event only while fewer than ten items are queued, so the
			// queue keeps being topped up.
			aEventArgs.TaskRequest = new TaskRequest(new Guid("{C7B02B02-0EA0-477d-920A-9A0F38FA1136}"), new object[0]);
		}
	}
}
