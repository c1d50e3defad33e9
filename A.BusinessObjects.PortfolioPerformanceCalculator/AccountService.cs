/*
 * Runs account queries as SQL text against the Account table. It returns either a DataTable of
 * distinct categories or an AccountSet filtered by tracking type and categories.
 */
using System;
using System.Data;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{

	#region AccountService

	/// <summary>
	/// The Account EntityService.
	/// </summary>
	public class AccountService : QualaLin.NonVisual.Data.BusinessObjects.EntityServiceSql
	{
		#region Ctor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEntityManager"></param>
		public AccountService(QualaLin.NonVisual.Data.BusinessObjects.EntityManager aEntityManager)
			: base(aEntityManager)
		{
		}

		#endregion // Ctor

		#region Abstract Members

		/// <summary>The Service entity type.</summary>
		public override Type EntitySetType { get { return typeof(AccountSet); } }

		/// <summary>The Service table name.</summary>
		public override string ServiceTableName { get { return "Account"; } }

		#endregion //Abstract Members

		#region Miscellaneous Methods

		internal DataTable GetUniqueCategories()
		{
			// Category is aliased as Name so callers read a single Name column; under SQL
			// DISTINCT, null categories collapse into one row.
			DataTable table = this.GetDataSet(CommandType.Text, String.Format("SELECT DISTINCT(Category) AS Name FROM {0} ORDER BY Name", ServiceTableName)).Tables[0];
			// The default view is also sorted so that views bound to the table stay in name order.
			table.DefaultView.Sort = "Name";
			return table;
		}

		internal AccountSet GetAllInCategories(PerformanceTracking aPerformanceTrackingType, String[] aCategories)
		{
			String queryList = QualaLin.NonVisual.Support.Utils.SurroundWithSingleQuotesForSql(aCategories);
			// An empty list would produce IN (), which is invalid SQL, so an empty quoted literal
			// is used to keep the statement valid.
			if (String.IsNullOrEmpty(queryList))
				queryList = "''";

			// The tracking type goes in as its integer, so InvestmentsOnly gives
			// PerformanceTrackingId = 1; results are ordered by Name, then Number.
			String selectCommandText = String.Format("SELECT * FROM {0} WHERE PerformanceTrackingId = {1} AND Category IN ({2}) ORDER BY Name, Number", ServiceTableName, (int)aPerformanceTrackingType, queryList);
			return (AccountSet)this.GetEntitySet(CommandType.Text, selectCommandText);
		}

		#endregion // Miscellaneous Methods

	}
	#endregion //AccountService
}// A.BusinessObjects.PortfolioPerformanceCalculator
