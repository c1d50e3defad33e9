using System;
using System.Runtime.Serialization;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Exception a task run ends with. It carries the task's response, so a caller still gets the
	/// task state and execution steps; the task's own exception is the InnerException.
	/// </summary>
	[Serializable]
	public abstract class TaskExceptionBase : Exception
	{
		private const string TASK_RESPONSE_KEY = "TaskResponse";
		private TaskResponse _taskResponse;

		#region Constructors

		/// <summary>Creates an exception without message or response.</summary>
		protected TaskExceptionBase()
		{
		}

		/// <summary>Creates an exception for a task run.</summary>
		/// <param name="aExceptionMessage">Message.</param>
		/// <param name="aInnerException">The exception the task failed with, or null.</param>
		/// <param name="aTaskResponse">The task's response, or null.</param>
		protected TaskExceptionBase(string aExceptionMessage, Exception aInnerException, TaskResponse aTaskResponse)
			: base(aExceptionMessage, aInnerException)
		{
			_taskResponse = aTaskResponse;
		}

		/// <summary>Restores an exception passed across a remoting boundary.</summary>
		protected TaskExceptionBase(SerializationInfo aInfo, StreamingContext aContext)
			: base(aInfo, aContext)
		{
			_taskResponse = (TaskResponse)aInfo.GetValue(TASK_RESPONSE_KEY, typeof(TaskResponse));
		}

		#endregion

		/// <summary>The response of the task run, or null.</summary>
		public TaskResponse TaskResponse
		{
			get { return _taskResponse; }
		}

		/// <summary>Adds the response to the serialized exception.</summary>
		public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
		{
			base.GetObjectData(aInfo, aContext);
			aInfo.AddValue(TASK_RESPONSE_KEY, _taskResponse, typeof(TaskResponse));
		}
	}
}
