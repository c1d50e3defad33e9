using System;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	#region MarketValueService

	/// <summary>
	/// The MarketValue EntityService.
	/// </summary>
	public class MarketValueService : QualaLin.NonVisual.Data.BusinessObjects.EntityServiceSql
	{
		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEntityManager"></param>
		public MarketValueService(QualaLin.NonVisual.Data.BusinessObjects.EntityManager aEntityManager)
			: base(aEntityManager)
		{
		}

		#endregion // Ctor

		#region Abstract Members

		/// <summary>The Service entity type.</summary>
		public override Type EntitySetType { get { return typeof(MarketValueSet); } }

		/// <summary>The Service table name.</summary>
		public override string ServiceTableName { get { return "MarketValue"; } }

		/// <summary>The Service foreign key field(s) names.</summary>
		public override string[] ForeignKeyFieldNames { get { return new[] { "AccountId" }; } }

		#endregion //Abstract Members

	}
	#endregion //MarketValueService
}// A.BusinessObjects.PortfolioPerformanceCalculator
