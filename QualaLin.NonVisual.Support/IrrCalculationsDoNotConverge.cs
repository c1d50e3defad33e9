using System;
using System.Runtime.Serialization;

namespace QualaLin.NonVisual.Support {
	/// <summary>
	/// Exception thrown when calculations to arrive at the Internal Rate of Return "IRR" fail to converge.
	/// </summary>
	[Serializable()]
	public class IrrCalculationsDoNotConverge : System.ApplicationException {
		/// <summary>
		/// A type constructor method.
		/// </summary>
		public IrrCalculationsDoNotConverge() : base() {}
		/// <summary>
		/// A type constructor method.
		/// </summary>
		public IrrCalculationsDoNotConverge(string aExceptionMessage) : base(aExceptionMessage) {}
		/// <summary>
		/// A type constructor method.
		/// </summary>
		public IrrCalculationsDoNotConverge(string aExceptionMessage, System.Exception aInnerException) : base(aExceptionMessage, aInnerException) {}
		/// <summary>
		/// A type constructor method.
		/// </summary>
		protected IrrCalculationsDoNotConverge(SerializationInfo aInfo, StreamingContext aContext) : base(aInfo, aContext) {}
	}
}
