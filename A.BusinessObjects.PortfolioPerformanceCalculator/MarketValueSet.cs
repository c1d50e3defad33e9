using System;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	#region MarketValueSet
	/// <summary>
	/// The MarketValue entity set.
	/// </summary>
	public class MarketValueSet : QualaLin.NonVisual.Data.BusinessObjects.EntitySet
	{
		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		public MarketValueSet()
		{
		}

		#endregion //Ctor

		#region Overridden Methods

		/// <summary>The type of entity in the set.</summary>
		public override Type EntityType { get { return typeof(MarketValue); } }

		#endregion //Overridden Methods
	}
	#endregion //MarketValueSet
}// A.BusinessObjects.PortfolioPerformanceCalculator
