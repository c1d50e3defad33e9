/*
 * Exception that records who holds a lock on a named resource, on which machine and since when.
 * Only the five-argument constructor fills in those details. The other constructors leave the
 * name, user and machine fields null and LockDateTime at DateTime.MinValue.
 */
using System;

namespace QualaLin.NonVisual.Support
{
    /// <summary>
    /// Summary description for ResourceAlreadyLockedException.
    /// </summary>
    [Serializable()]
    public class ResourceAlreadyLockedException : System.ApplicationException
    {
        #region Private Data Members

        private DateTime _lockDateTime;
        private string _lockUserName;
        private string _lockMachineName;
        private string _resourceName;

        #endregion

        #region Public Properties

        public DateTime LockDateTime
        {
            get { return _lockDateTime; }
        }

        public string LockUserName
        {
            get { return _lockUserName; }
        }

        public string LockMachineName
        {
            get { return _lockMachineName; }
        }

        public string ResourceName
        {
            get { return _resourceName; }
        }

        #endregion

        #region Construction and Finalization

        /// <summary>
        /// The message is passed to the base unchanged. The lock details exist only in the
        /// read-only properties, so callers who want them in text must format them themselves.
        /// </summary>
        public ResourceAlreadyLockedException(string aResourceName, DateTime aLockDateTime,
            string aLockUserName, string aLockMachineName, string aExceptionMessage)
            : base(aExceptionMessage)
        {
            this._resourceName = aResourceName;
            this._lockDateTime = aLockDateTime;
            this._lockUserName = aLockUserName;
            this._lockMachineName = aLockMachineName;
        }

        public ResourceAlreadyLockedException()
        {
        }

        public ResourceAlreadyLockedException(string aExceptionMessage)
            : base(aExceptionMessage)
        {
        }

        /// <summary>
        /// Serialization constructor for a [Serializable] exception; it hands everything to the
        /// base and sets none of the lock fields itself.
        /// </summary>
        protected ResourceAlreadyLockedException(System.Runtime.Serialization.SerializationInfo aInfo, System.Runtime.Serialization.StreamingContext aContext)
            : base(aInfo, aContext)
        {
        }


        #endregion

    }
}
