/*
 * Records one failure raised by a business object, tagged by kind: a validation text, a caught
 * exception (database or internal), or an EntitySet that carries its own errors. Each constructor
 * fixes the kind and fills only the fields that kind uses, and Message then reads from the
 * matching source. Database and internal exceptions are written to the application log as soon as
 * the error is built. For database errors the text depends on the owner's row state, so the owner
 * must then be an Entity.
 */
using System;
using System.Data;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
    public class BusinessObjectError
    {
        private ErrorTypeEnum _errorType;
        private object _owner;
        private Exception _exception;
        private string _validationError;
        private EntitySet _errorSource;

        public object Owner { get { return _owner; } }
        public ErrorTypeEnum ErrorType { get { return _errorType; } }
        public Exception Exception { get { return _exception; } }
        public string ValidationError { get { return _validationError; } }
        public EntitySet ErrorSource { get { return _errorSource; } }

        public BusinessObjectError() { }

        public BusinessObjectError(object aOwner, Exception aException, ErrorTypeEnum aErrorType)
        {
            _errorType = aErrorType;
            _owner = aOwner;
            _exception = aException;
            // Only these two exception kinds reach AppController.Log; validation and reference
            // errors are never logged here.
            if (_errorType == ErrorTypeEnum.Database || _errorType == ErrorTypeEnum.Internal)
                AppController.Log.WriteException(aException);
        }

        public BusinessObjectError(object aOwner, string aValidationError)
        {
            _errorType = ErrorTypeEnum.Validation;
            _owner = aOwner;
            _validationError = aValidationError;
        }

        /// <summary>
        /// A reference error holds no text of its own; its message is taken from the entity set
        /// when Message is read.
        /// </summary>
        public BusinessObjectError(object aOwner, EntitySet aReferenceErrorSource)
        {
            _errorType = ErrorTypeEnum.Reference;
            _owner = aOwner;
            _errorSource = aReferenceErrorSource;
        }

        /// <summary>
        /// Each case reads only the field its constructor filled, so a Validation error never
        /// touches _exception. An error kind without a case here throws instead of returning text.
        /// </summary>
        public string Message
        {
            get
            {
                switch (_errorType)
                {
                    case ErrorTypeEnum.Validation:
                        return _validationError;

                    case ErrorTypeEnum.Internal:
                        return _exception.Message;

                    case ErrorTypeEnum.Database:
                        return GetDatabaseMessage();

                    case ErrorTypeEnum.Reference:
                        return _errorSource.GetErrorsMessage();

                    default:
                        throw new ApplicationException("Unhandled ErrorType.");
                }
            }
        }

        /// <summary>
        /// Chooses user-facing wording from the owner's row state: Added hints at a duplicate name,
        /// Modified at a concurrent edit from another instance, and Deleted at dependent rows. Each
        /// text ends with the exception message as technical details, and an owner that is not an
        /// Entity throws.
        /// </summary>
        private string GetDatabaseMessage()
        {
            Entity entity = _owner as Entity;
            if (entity == null)
                throw new ApplicationException("Owner is not an instance of type entity.");

            switch (entity.State)
            {
                case DataRowState.Added:
                    return "Could not add " + entity.TypeDescription + ". A " + entity.TypeDescription + " with the same name may already exist."
                        + Environment.NewLine + "(Technical details: " + _exception.Message + ")";

                case DataRowState.Modified:
                    return "Could not update " + entity.TypeDescription + ". It" + "'" + "s possible you have modified the same "
                        + entity.TypeDescription + " using another instance of the application."
                        + Environment.NewLine + "If you have an edit screen open please close it, click the Refresh button and reopen."
                        + Environment.NewLine + "(Technical details: " + _exception.Message + ")";

                case DataRowState.Deleted:
                    return "Could not remove " + entity.TypeDescription + ". It" + "'" + "s possible other rows depend on this "
                        + entity.TypeDescription + ". Remove dependant rows first before removing this " + entity.TypeDescription + ". "
                        + Environment.NewLine + "(Technical details: " + _exception.Message + ")";

                case DataRowState.Unchanged:
                    return "Unchanged: " + entity.TypeDescription + ". (Technical details: " + _exception.Message + ")";

                case DataRowState.Detached:
                    return "Detached: " + entity.TypeDescription + ". (Technical details " + _exception.Message + ")";

                default:
                    throw new ApplicationException("Unhandled RowState");
            }
        }

        public override string ToString()
        {
            // Prefers the validation text, then the exception message, and otherwise uses empty. A
            // Reference error therefore prints as "Reference error: " with nothing after it,
            // unlike Message.
            return this.ErrorType.ToString() + " error: " + (_validationError != null ? _validationError : _exception != null ? _exception.Message : string.Empty);
        }

    }
}
