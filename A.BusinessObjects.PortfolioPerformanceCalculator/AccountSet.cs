using System;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	#region AccountSet
	/// <summary>
	/// The Account entity set.
	/// </summary>
	public class AccountSet : QualaLin.NonVisual.Data.BusinessObjects.EntitySet
	{
		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		public AccountSet()
		{
		}

		#endregion //Ctor

		#region Overridden Methods

		/// <summary>The type of entity in the set.</summary>
		public override Type EntityType { get { return typeof(Account); } }

		#endregion //Overridden Methods
	}
	#endregion //AccountSet
}// A.BusinessObjects.PortfolioPerformanceCalculator
