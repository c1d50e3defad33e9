/*
 * Monitored entity with optional ActiveFrom and ActiveTo columns bounding when it applies; a
 * DBNull bound leaves that side open.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class EntityDateRangeFiltered: EntityMonitored
	{
		#region Field Name Constants

		internal const string ACTIVE_FROM_FIELD_NAME = "ActiveFrom";
		internal const string ACTIVE_TO_FIELD_NAME = "ActiveTo";

		#endregion

		protected EntityDateRangeFiltered(EntitySet aEntitySet, DataRow aDataRow): base(aEntitySet, aDataRow)
		{}

		public object ActiveFrom
		{
			get { return this[ACTIVE_FROM_FIELD_NAME]; }
			set { this[ACTIVE_FROM_FIELD_NAME] = value; }
		}

		public object ActiveTo
		{
			get { return this[ACTIVE_TO_FIELD_NAME]; }
			set { this[ACTIVE_TO_FIELD_NAME] = value; }
		}

		/// <summary>
		/// Both bounds are inclusive: a date equal to ActiveFrom or ActiveTo counts as inside, and
		/// with both bounds null every date is inside.
		/// </summary>
		public bool IsDateWithinActiveRange(DateTime aDate)
		{
			if (!Convert.IsDBNull(ActiveFrom) && aDate < Convert.ToDateTime(ActiveFrom))
				return false;

			if (!Convert.IsDBNull(ActiveTo) && aDate > Convert.ToDateTime(ActiveTo))
				return false;
			
			return true;
		}

		protected override void DoValidate()
		{
			base.DoValidate();

			// Checked only when both bounds are set; equal bounds are allowed, since only a start
			// later than the end fails.
			if ((ActiveFrom != DBNull.Value && ActiveTo != DBNull.Value) && DateTime.Compare(Convert.ToDateTime(ActiveFrom), Convert.ToDateTime(ActiveTo)) > 0)
				RecordValidationError("The Active Date range is invalid. It cannot end before it starts.", false);
		}
	}
}
