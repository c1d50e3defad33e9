/*
 * Exception type for a failed task that passes a message, inner exception and TaskResponse to
 * TaskExceptionBase; no state or logic of its own.
 */
using System;
using System.Runtime.Serialization;

namespace QualaLin.NonVisual.Support
{
    [Serializable]
    public class TaskFailedException : TaskExceptionBase
    {
        public TaskFailedException(string aExceptionMessage, Exception aInnerException, TaskResponse aTaskResponse) 
            : base(aExceptionMessage, aInnerException, aTaskResponse)
        { }

        public TaskFailedException() { }

        /// <summary>
        /// Deserialization constructor; it passes SerializationInfo and StreamingContext unchanged
        /// to the base.
        /// </summary>
        protected TaskFailedException(SerializationInfo aInfo, StreamingContext aContext) 
            : base(aInfo, aContext)
        { }
    }
}
