using System;
using System.Runtime.Serialization;

namespace QualaLin.NonVisual.Support {
	/// <summary>
	/// Exception thrown when the first cash flow of a net present value calculation is not negative.
	/// </summary>
	[Serializable()]
	public class NpvFirstCashFlowMustBeNegative : System.ApplicationException {
		/// <summary>
		/// A type constructor method.
		/// </summary>
		public NpvFirstCashFlowMustBeNegative() : base() {}
		/// <summary>
		/// A type constructor method.
		/// </summary>
		public NpvFirstCashFlowMustBeNegative(string aExceptionMessage) : base(aExceptionMessage) {}
		/// <summary>
		/// A type constructor method.
		/// </summary>
		public NpvFirstCashFlowMustBeNegative(string aExceptionMessage, System.Exception aInnerException) : base(aExceptionMessage, aInnerException) {}
		/// <summary>
		/// A type constructor method.
		/// </summary>
		protected NpvFirstCashFlowMustBeNegative(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext) {}
	}
} // namespace end
