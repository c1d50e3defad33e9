using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Responses of the queued requests that succeeded, keyed by request.
	/// </summary>
	[Serializable]
	public class TaskRequestResponseDictionary : Dictionary<TaskRequest, TaskResponse>
	{
		/// <summary>Creates an empty dictionary.</summary>
		public TaskRequestResponseDictionary()
		{
		}

		/// <summary>Restores a dictionary passed across a remoting boundary.</summary>
		protected TaskRequestResponseDictionary(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
		{
		}
	}
}
