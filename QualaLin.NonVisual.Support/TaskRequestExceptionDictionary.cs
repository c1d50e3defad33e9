using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Exceptions of the queued requests that failed, keyed by request.
	/// </summary>
	[Serializable]
	public class TaskRequestExceptionDictionary : Dictionary<TaskRequest, Exception>
	{
		/// <summary>Creates an empty dictionary.</summary>
		public TaskRequestExceptionDictionary()
		{
		}

		/// <summary>Restores a dictionary passed across a remoting boundary.</summary>
		protected TaskRequestExceptionDictionary(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext)
		{
		}
	}
}
