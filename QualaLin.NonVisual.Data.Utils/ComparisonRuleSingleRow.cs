/*
 * Compares two row versions by handing both whole rows to a required delegate, so callers can test
 * any mix of columns; a null delegate is rejected at construction.
 */
using System;
using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{
	public sealed class ComparisonRuleSingleRow : ComparisonRuleBase
	{
		private IsEqualForSingleRow _isEqualDelegate;

		public ComparisonRuleSingleRow(IsEqualForSingleRow aIsEqualDelegate)
		{
			_isEqualDelegate = aIsEqualDelegate;

			if (_isEqualDelegate == null)
				throw new ApplicationException("aIsEqualDelegate must be provided in order for this class to function.");
		}

		protected override bool DoIsEqual(DataRow aRowVersion1, DataRow aRowVersion2)
		{
			return _isEqualDelegate(aRowVersion1, aRowVersion2);
		}
	}
}
