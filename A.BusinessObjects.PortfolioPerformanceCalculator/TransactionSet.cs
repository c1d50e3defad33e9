using System;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	#region TransactionSet
	/// <summary>
	/// The Transaction entity set.
	/// </summary>
	public class TransactionSet : QualaLin.NonVisual.Data.BusinessObjects.EntitySet
	{
		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		public TransactionSet()
		{
		}

		#endregion //Ctor

		#region Overridden Methods

		/// <summary>The type of entity in the set.</summary>
		public override Type EntityType { get { return typeof(Transaction); } }

		#endregion //Overridden Methods
	}
	#endregion //TransactionSet
}// A.BusinessObjects.PortfolioPerformanceCalculator
