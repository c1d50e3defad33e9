/*
 * Exception type for a terminated task, built like TaskFailedException: its constructors only
 * forward a message, inner exception and TaskResponse to TaskExceptionBase.
 */
using System;
using System.Runtime.Serialization;

namespace QualaLin.NonVisual.Support
{
    [Serializable]
    public class TaskTerminatedException : TaskExceptionBase
    {
        public TaskTerminatedException(string aExceptionMessage, Exception aInnerException, TaskResponse aTaskResponse)
            : base(aExceptionMessage, aInnerException, aTaskResponse)
        { }

        public TaskTerminatedException() { }

        /// <summary>
        /// The serialization runtime calls this constructor when rebuilding the exception, so it
        /// must stay protected.
        /// </summary>
        protected TaskTerminatedException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        { }
    }
}
