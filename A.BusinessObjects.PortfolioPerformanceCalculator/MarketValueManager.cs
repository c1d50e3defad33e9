using System;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	#region MarketValueManager

	/// <summary>
	/// The MarketValue manager.
	/// </summary>
	public class MarketValueManager : QualaLin.NonVisual.Data.BusinessObjects.EntityManager
	{
		#region Entity Service Type

		/// <summary>
		/// The EntityService type for this manager.
		/// </summary>
		protected override Type EntityServiceType
		{
			get { return typeof(MarketValueService); }
		}

		#endregion //Entity Service Type

		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEntitySession"></param>
		public MarketValueManager(QualaLin.NonVisual.Data.BusinessObjects.EntitySession aEntitySession)
			: base(aEntitySession)
		{
		}

		#endregion //Ctor

		public MarketValueSet GetAllForAccountId(Int32 aAccountId)
		{
			// This returns all market values of the account, matched on the AccountId foreign key.
			return (MarketValueSet)this.EntityService.GetAllByKeys(new[] { "AccountId" }, new Object[] { aAccountId });
		}
	}
	#endregion //MarketValueManager
}// A.BusinessObjects.PortfolioPerformanceCalculator
