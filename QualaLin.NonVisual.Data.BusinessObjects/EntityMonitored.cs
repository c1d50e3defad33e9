/*
 * Entity that stamps LastUpdated and LastUpdatedBy with the current time, rounded for SQL
 * datetime, and the application user name.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class EntityMonitored : EntitySql
	{
		#region Field Name Constants

		internal const string LAST_UPDATED_FIELD_NAME = "LastUpdated";
		internal const string LAST_UPDATED_BY_FIELD_NAME = "LastUpdatedBy";

		#endregion

		protected EntityMonitored(EntitySet aEntitySet, DataRow aDataRow): base(aEntitySet, aDataRow)
		{
			// Only new rows are stamped here; rows loaded from storage keep their stored values
			// until UpdateSystemInfo runs.
			if (State == DataRowState.Added)
			{
				LastUpdated = Utils.RoundForSqlDateTime(DateTime.Now);
				LastUpdatedBy = AppController.UserName;
			}
		}

		public DateTime LastUpdated
		{
			get { return(DateTime)this[LAST_UPDATED_FIELD_NAME]; }
			set { this[LAST_UPDATED_FIELD_NAME] = Utils.RoundForSqlDateTime(value); }
		}

		public string LastUpdatedBy
		{
			get { return(string)this[LAST_UPDATED_BY_FIELD_NAME]; }
			set { this[LAST_UPDATED_BY_FIELD_NAME] = value; }
		}

		public override void UpdateSystemInfo()
		{
			// Deleted rows are skipped because a deleted DataRow's values cannot be set.
			if (State != DataRowState.Deleted)
			{
				LastUpdated = Utils.RoundForSqlDateTime(DateTime.Now);
				LastUpdatedBy = AppController.UserName;
			}
		}

		public override string SystemInfo
		{
			get
			{
				// The {2} newline splits the text before 'on', giving two lines.
				return string.Format("Last updated by {0} {2}on {1:G}.", this.LastUpdatedBy, this.LastUpdated, Environment.NewLine);
			}
		}

	}
}
