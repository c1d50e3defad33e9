using Newtonsoft.Json;
using System;

namespace CoreBase
{
    /// <summary>
    /// Success/error wrapper for an operation; IsSuccess starts true in every constructor and is
    /// set false here only when the JSON constructor cannot parse its value, so callers set it on
    /// other failures.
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
        /// The value is turned to text and parsed as JSON into T; null input leaves Value at
        /// default(T), and unparsable input also sets IsSuccess false.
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
                IsSuccess = false;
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
