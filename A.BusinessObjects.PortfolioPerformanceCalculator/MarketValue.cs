/*
 * Represents one market value of an account, dated at a month end. New rows start at the end of
 * the current month, and validation moves any AsOfDate to the last day of its month. As a result,
 * values entered for different days of one month end up sharing the AccountId and AsOfDate pair
 * that the uniqueness rule covers.
 */
using System;
using System.Globalization;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	#region MarketValue

	/// <summary>
	/// The MarketValue entity.
	/// </summary>
	[QualaLin.NonVisual.Data.BusinessObjects.UniqueAttribute(UniqueFields = "AccountId, AsOfDate", ErrorMessage = "Multiple Market Values for the same date found. Remove duplicate record or consolidate multiple Market Values into a single record.")]
	public class MarketValue : QualaLin.NonVisual.Data.BusinessObjects.EntityMonitored
	{
		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEntitySet">The any entity set.</param>
		/// <param name="aDataRow">The DataRow</param>
		public MarketValue(QualaLin.NonVisual.Data.BusinessObjects.EntitySet aEntitySet, System.Data.DataRow aDataRow)
			: base(aEntitySet, aDataRow)
		{
			// Only new rows get this default; loaded rows keep their stored date.
			if (this.State == System.Data.DataRowState.Added)
				this.AsOfDate = QualaLin.NonVisual.Support.Utils.ConvertToEndOfMonthDate(DateTime.Today);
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
		[QualaLin.NonVisual.Data.BusinessObjects.RequiredFieldAttribute]
		public System.DateTime AsOfDate
		{
			get { return (System.DateTime)this["AsOfDate"]; }
			set { this["AsOfDate"] = value; }
		}

		/// <summary>
		/// Amount
		/// </summary>
		[QualaLin.NonVisual.Data.BusinessObjects.RequiredFieldAttribute(DisplayName = "Market Value Amount")]
		public Decimal Amount
		{
			get { return this.CastAs<Decimal>(this["Amount"]); }
			set { this["Amount"] = value; }
		}

		#endregion //Fields

		#region Overridden Methods

		/// <summary>
		/// Puts the AsOfDate to the last dat of then month.
		/// </summary>
		protected override void DoValidate()
		{
			base.DoValidate();

			// The number of days comes from the current culture's calendar, so a February date
			// becomes the 28th or 29th depending on the year; rebuilding the date also drops any
			// time of day.
			DateTime endOfMonth = new DateTime(this.AsOfDate.Year, this.AsOfDate.Month, DateTimeFormatInfo.CurrentInfo.Calendar.GetDaysInMonth(this.AsOfDate.Year, this.AsOfDate.Month));
			// The date is assigned only when it differs, so an already normalized date is not
			// written back.
			if (this.AsOfDate != endOfMonth)
				this.AsOfDate = endOfMonth;
		}

		#endregion //Overridden Methods
	}
	#endregion //MarketValue
}// A.BusinessObjects.PortfolioPerformanceCalculator
