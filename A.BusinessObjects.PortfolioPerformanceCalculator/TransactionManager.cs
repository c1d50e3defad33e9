using System;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	#region TransactionManager

	/// <summary>
	/// The Transaction manager.
	/// </summary>
	public class TransactionManager : QualaLin.NonVisual.Data.BusinessObjects.EntityManager
	{
		#region Entity Service Type

		/// <summary>
		/// The EntityService type for this manager.
		/// </summary>
		protected override Type EntityServiceType
		{
			get { return typeof(TransactionService); }
		}

		#endregion //Entity Service Type

		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEntitySession"></param>
		public TransactionManager(QualaLin.NonVisual.Data.BusinessObjects.EntitySession aEntitySession)
			: base(aEntitySession)
		{
		}

		#endregion //Ctor

		public TransactionSet GetAllForAccountId(Int32 aAccountId)
		{
			// The account's transactions are matched on the AccountId key.
			return (TransactionSet)this.EntityService.GetAllByKeys(new[] { "AccountId" }, new Object[] { aAccountId });
		}
	}
	#endregion //TransactionManager
}// A.BusinessObjects.PortfolioPerformanceCalculator
