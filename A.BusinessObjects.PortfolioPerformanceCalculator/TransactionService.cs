/*
 * Loads an account's transactions in date order and adds computed columns that classify each one
 * by the sign of its Amount. Transaction's TransactionTypeId, FinancialTransactionType and
 * TradingTransactionType properties read those columns.
 */
using System;
using System.Data;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	#region TransactionService

	/// <summary>
	/// The Transaction EntityService.
	/// </summary>
	public class TransactionService : QualaLin.NonVisual.Data.BusinessObjects.EntityServiceSql
	{
		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEntityManager"></param>
		public TransactionService(QualaLin.NonVisual.Data.BusinessObjects.EntityManager aEntityManager)
			: base(aEntityManager)
		{
		}

		#endregion // Ctor

		#region Abstract Members

		/// <summary>The Service entity type.</summary>
		public override Type EntitySetType { get { return typeof(TransactionSet); } }

		/// <summary>The Service table name.</summary>
		public override string ServiceTableName { get { return "[Transaction]"; } }
						/// <summary>The Service foreign key field(s) names.</summary>
		public override string[] ForeignKeyFieldNames { get { return new[] { "AccountId" }; } }

		#endregion //Abstract Members

		#region Overridden Methods

		protected override QualaLin.NonVisual.Data.BusinessObjects.EntitySet DoGetAllForParent(QualaLin.NonVisual.Data.BusinessObjects.Entity aParentEntity)
		{
			// The parent is cast to EntitySql to get its Id, so any other entity type throws; the
			// table name is bracketed because Transaction is a reserved word in T-SQL.
			var transactionSet = this.GetEntitySet(CommandType.Text, String.Format("SELECT * FROM {0} WHERE AccountId = {1} ORDER BY AsOfDate", this.ServiceTableName, ((QualaLin.NonVisual.Data.BusinessObjects.EntitySql)aParentEntity).Id));

			// Negative amounts give 1 and all others give 0: -250 gives 1 (Withdrawal,
			// Investment/Expense), while 400 gives 0 (Deposit, Proceeds/Income).
			transactionSet.AddColumn("TransactionTypeId", typeof(Int32), "IIF(Amount < 0, 1, 0)");
			// Both name columns map the same TransactionTypeId through their enum, so each enum's
			// member order must match the 0 and 1 above.
			transactionSet.AddColumn("FinancialTransactionTypeName", typeof(String), QualaLin.NonVisual.Support.EnumSupport.EnumToDataTableExpression(typeof(FinancialTransactionType), "TransactionTypeId"));
			transactionSet.AddColumn("TradingTransactionTypeName", typeof(String), QualaLin.NonVisual.Support.EnumSupport.EnumToDataTableExpression(typeof(TradingTransactionType), "TransactionTypeId"));

			return transactionSet;
		}

		#endregion //Overridden Methods
	}
	#endregion //TransactionService
}// A.BusinessObjects.PortfolioPerformanceCalculator
