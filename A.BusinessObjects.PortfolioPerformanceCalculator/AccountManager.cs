/*
 * Defines the PerformanceTracking choices an account can have, and a manager that sends account
 * queries to AccountService by casting its EntityService.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	/// <summary>
	/// The members' numeric values, 0 and 1, are what AccountService puts into
	/// PerformanceTrackingId filters, so reordering the members changes which stored rows they
	/// match.
	/// </summary>
	public enum PerformanceTracking
	{
		[Description("Investments & Cash")]
		TotalPerformance,

		[Description("Investments Only")]
		InvestmentsOnly,
	}

	#region AccountManager

	/// <summary>
	/// The Account manager.
	/// </summary>
	public class AccountManager : QualaLin.NonVisual.Data.BusinessObjects.EntityManager
	{
		#region Entity Service Type

		/// <summary>
		/// The EntityService type for this manager.
		/// </summary>
		protected override Type EntityServiceType
		{
			get { return typeof(AccountService); }
		}

		#endregion //Entity Service Type

		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEntitySession"></param>
		public AccountManager(QualaLin.NonVisual.Data.BusinessObjects.EntitySession aEntitySession)
			: base(aEntitySession)
		{
		}

		#endregion //Ctor

		#region Static

		/// <summary>
		/// Gets the Accounts DataTable client side.
		/// </summary>
		/// <param name="aEntitySession">The EntitySession to use.</param>
		/// <returns>The DataTable.</returns>
		public static DataTable AccountsTable(QualaLin.NonVisual.Data.BusinessObjects.EntitySession aEntitySession)
		{
			AccountManager accountManager = new AccountManager(aEntitySession);
			// A new manager is built on the given session for each call. The cast relies on
			// EntityServiceType returning AccountService.
			return ((AccountService)accountManager.EntityService).GetAll(new[] { "Name", "Number" }).DataTable;
		}

		#endregion // Static

		public DataTable GetUniqueCategories()
		{
			// Returns the distinct categories as a table whose single column is Name.
			return ((AccountService)this.EntityService).GetUniqueCategories();
		}

		public AccountSet GetAllInCategories(PerformanceTracking aPerformanceTrackingType, String[] aCategories)
		{
			// Delegates the same way; AccountService handles an empty category list.
			return ((AccountService)this.EntityService).GetAllInCategories(aPerformanceTrackingType, aCategories);
		}

	}
	#endregion // AccountManager

}// A.BusinessObjects.PortfolioPerformanceCalculator
