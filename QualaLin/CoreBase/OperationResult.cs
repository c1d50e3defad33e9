using Newtonsoft.Json;
using System;

namespace CoreBase
{
    /// <summary>
    /// Success/error wrapper for an operation; IsSuccess starts true in every constructor and is
    /// never set false here, so callers set it on failure.
    /// </summary>
    public class OperationResult<T>
    {
        public bool IsSuccess { get; set; }
        public string Error { get; set; }
        public string ErrorDescription { get; set; }
        public T Value { get; set; }

        public string AnyData { get; set; }
        public string Message { get; set; } = "EMPTY";

        public OperationResult()
        {
            IsSuccess = true;
        }
        public OperationResult(T value)
        {
            IsSuccess = true;
            Value = value;
        }
        /// <summary>
        /// The value is turned to text and parsed as JSON into T; null or unparsable input leaves
        /// Value at default(T) and IsSuccess still true.
        /// </summary>
        public OperationResult(object value)
        {
            IsSuccess = true;
            try
            {
                var val = value == null ? (T)(default(T)) : JsonConvert.DeserializeObject<T>(value.ToString());
                Value = val;
            }
            catch (Exception ex)
            {
                Value = (T)default(T);
            }
        }

        /// <summary>
        /// Lets callers write var (ok, value) = result.
        /// </summary>
        public void Deconstruct(out bool isSuccess, out T value)
        {
            isSuccess = IsSuccess;
            value = Value;
        }
    }

    public class OperationResult : OperationResult<object>
    {
        /// <summary>
        /// Passing (object)null picks the JSON constructor, so Value starts null.
        /// </summary>
        public OperationResult() : base((object)null)
        {
            IsSuccess = true;
        }

        public OperationResult(object value) : base(value)
        {
        }
    }
}
