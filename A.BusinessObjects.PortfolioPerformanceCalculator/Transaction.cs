using System;
using System.ComponentModel;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	/// <summary>
	/// The member values must line up with TransactionTypeId, which is 0 when Amount is zero or
	/// more and 1 when Amount is negative. That gives Deposit for 0 and Withdrawal for 1.
	/// </summary>
	public enum FinancialTransactionType
	{
		Deposit,
		Withdrawal,
	}

	/// <summary>
	/// This uses the same 0 and 1 mapping as FinancialTransactionType: ProceedsIncome for a
	/// non-negative amount and InvestmentExpense for a negative one.
	/// </summary>
	public enum TradingTransactionType
	{
		[Description("Proceeds/Income")]
		ProceedsIncome,

		[Description("Investment/Expense")]
		InvestmentExpense,
	}
	
	#region Transaction

	/// <summary>
	/// The Transaction entity.
	/// </summary>
	public class Transaction : QualaLin.NonVisual.Data.BusinessObjects.EntityMonitored
	{
		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEntitySet">The any entity set.</param>
		/// <param name="aDataRow">The DataRow</param>
		public Transaction(QualaLin.NonVisual.Data.BusinessObjects.EntitySet aEntitySet, System.Data.DataRow aDataRow)
			: base(aEntitySet, aDataRow)
		{
			// Transactions default to today. Unlike market values, their dates are not moved to
			// month end.
			if (this.State == System.Data.DataRowState.Added)
				this.AsOfDate = DateTime.Today;
		}

		#endregion //Ctor

		#region Fields

		/// <summary>
		/// AccountId
		/// </summary>
		public Int32 AccountId
		{
			get { return (Int32)this["AccountId"]; }
			set { this["AccountId"] = value; }
		}

		/// <summary>
		/// AsOfDate
		/// </summary>
		[QualaLin.NonVisual.Data.BusinessObjects.RequiredFieldAttribute(DisplayName = "Transaction Date")]
		public System.DateTime AsOfDate
		{
			get { return (System.DateTime)this["AsOfDate"]; }
			set { this["AsOfDate"] = value; }
		}

		/// <summary>
		/// Amount
		/// </summary>
		[QualaLin.NonVisual.Data.BusinessObjects.RequiredFieldAttribute(DisplayName = "Transaction Amount")]
		[QualaLin.NonVisual.Data.BusinessObjects.NonZeroFieldAttribute(DisplayName = "Transaction Amount")]
		public Decimal Amount
		{
			get { return this.CastAs<Decimal>(this["Amount"]); }
			set { this["Amount"] = value; }
		}

		/// <summary>
		/// TransactionTypeId
		/// </summary>
		/// <remarks>Displayed in Grid, but not in involved in our Edit Form, thus not required.</remarks>
		public Int32 TransactionTypeId
		{
			// This has no setter because the value is computed from the sign of Amount, in the
			// column added by TransactionService. It is present only on sets loaded through that
			// column, for example a set of 1200 and -300 gives 0 and 1.
			get { return (Int32)this["TransactionTypeId"]; }
		}

		/// <summary>
		/// TransactionTypeId
		/// </summary>
		/// <remarks>Displayed in Grid, but not in involved in our Edit Form, thus not required.</remarks>
		public FinancialTransactionType FinancialTransactionType
		{
			// The same integer is read as a deposit or withdrawal, so the enum order must not
			// change.
			get { return (FinancialTransactionType)this.TransactionTypeId; }
		}

		/// <summary>
		/// TransactionTypeId
		/// </summary>
		/// <remarks>Displayed in Grid, but not in involved in our Edit Form, thus not required.</remarks>
		public TradingTransactionType TradingTransactionType
		{
			get { return (TradingTransactionType)this.TransactionTypeId; }
		}

		/// <summary>
		/// Description
		/// </summary>
		public String Description
		{
			get { return Convert.ToString(this["Description"]); }
			set { this["Description"] = value; }
		}

		#endregion //Fields
	}
	#endregion //Transaction
}// A.BusinessObjects.PortfolioPerformanceCalculator
