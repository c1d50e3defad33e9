/*
 * Wraps one Account row as a typed entity whose properties read and write named columns of that
 * row. The constructor gives defaults only to new rows. Copying an account renames the copy and
 * also copies its MarketValues and Transactions child sets, which are obtained through their own
 * managers.
 */
using System;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	#region Account

	/// <summary>
	/// The Account entity.
	/// </summary>
	[QualaLin.NonVisual.Data.BusinessObjects.UniqueAttribute("Name, Number")]
	public class Account : QualaLin.NonVisual.Data.BusinessObjects.EntityMonitored
	{
		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEntitySet">The eny entity set.</param>
		/// <param name="aDataRow">The DataRow</param>
		public Account(QualaLin.NonVisual.Data.BusinessObjects.EntitySet aEntitySet, System.Data.DataRow aDataRow)
			: base(aEntitySet, aDataRow)
		{
			// Only rows in the Added state get these defaults; rows loaded from storage keep their
			// stored values.
			if (this.State == System.Data.DataRowState.Added)
			{
				this.Name = "<Specify New Account Name>";
				this.PerformanceTracking = PerformanceTracking.TotalPerformance;
				this.Category = "General";
			}
		}

		#endregion //Ctor

		#region Overridden Methods

		/// <summary>
		/// ToString() override.
		/// </summary>
		/// <returns>A String representation of the object.</returns>
		public override System.String ToString()
		{
			// Number reads as an empty string when unset, so the result is then the name followed
			// by a trailing space.
			return String.Format("{0} {1}", this.Name, this.Number);
		}

		/// <summary>
		/// Copies the values from the specified entity to this entity.
		/// </summary>
		/// <param name="aSourceEntity"></param>
		protected override void DoCopyFrom(QualaLin.NonVisual.Data.BusinessObjects.Entity aSourceEntity)
		{
			base.DoCopyFrom(aSourceEntity);

			// The cast throws InvalidCastException if the source entity is not an Account.
			var copiedFromAccount = (Account)aSourceEntity;
			var newName = String.Format("Copy of: {0}", copiedFromAccount.Name);
			// Name is capped at 50 characters: a 45-character source name becomes 54 characters
			// with the prefix and is cut to its first 50.
			this.Name = newName.Length > 50 ? newName.Substring(0, 50) : newName;

			// The child sets are copied after the base copy, so the copy carries the source's
			// market values and transactions too.
			this.MarketValues.CopyFrom(copiedFromAccount.MarketValues);
			this.Transactions.CopyFrom(copiedFromAccount.Transactions);
		}

		#endregion // Overridden Methods

		#region Fields

		/// <summary>
		/// Name
		/// </summary>
		[QualaLin.NonVisual.Data.BusinessObjects.RequiredFieldAttribute]
		public String Name
		{
			// This is a direct cast, so a DBNull value throws here, while the other text
			// properties use Convert.ToString and return an empty string instead.
			get { return (String)this["Name"]; }
			set { this["Name"] = value; }
		}

		/// <summary>
		/// Number
		/// </summary>
		public String Number
		{
			get { return Convert.ToString(this["Number"]); }
			set { this["Number"] = value; }
		}

		/// <summary>
		/// PerformanceTrackingId
		/// </summary>
		public PerformanceTracking PerformanceTracking
		{
			get { return (PerformanceTracking)this["PerformanceTrackingId"]; }
			set { this["PerformanceTrackingId"] = value; }
		}

		/// <summary>
		/// Category
		/// </summary>
		public String Category
		{
			get { return Convert.ToString(this["Category"]); }
			// Values the helper treats as null-like are stored as DBNull, which the getter then
			// returns as an empty string.
			set { this["Category"] = QualaLin.NonVisual.Support.Utils.IsNullLike(value) ? (Object)DBNull.Value : value; }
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

		#region Child Entity Sets

		/// <summary>MarketValues</summary>
		[QualaLin.NonVisual.Data.BusinessObjects.ChildSetAttribute]
		public MarketValueSet MarketValues
		{
			get { return (MarketValueSet)(this.LazyLoadChildSet("MarketValues", typeof(MarketValueManager))); }
		}

		/// <summary>Transactions</summary>
		[QualaLin.NonVisual.Data.BusinessObjects.ChildSetAttribute]
		public TransactionSet Transactions
		{
			get { return (TransactionSet)(this.LazyLoadChildSet("Transactions", typeof(TransactionManager))); }
		}

		#endregion //Child Entity Sets

	}
	#endregion //Account
}// A.BusinessObjects.PortfolioPerformanceCalculator
