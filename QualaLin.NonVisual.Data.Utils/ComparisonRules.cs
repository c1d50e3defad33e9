/*
 * Holds an ordered list of comparison rules and treats two rows as equal only when every rule
 * agrees, stopping at the first rule that fails; an empty list counts as equal. Rules can be added
 * by hand or inferred from the matching columns of two tables.
 */
using System.Data;
using System.Collections.Generic;

namespace QualaLin.NonVisual.Data.Utils
{
	public class ComparisonRules
	{
		private List<ComparisonRuleBase> _rules = new List<ComparisonRuleBase>();

		internal List<ComparisonRuleBase> Rules
		{
			get { return this._rules; }
		}

		public void Add(ComparisonRuleBase aComparisonRule)
		{
			this.Rules.Add(aComparisonRule);
		}

		public void Remove(ComparisonRuleBase aComparisonRule)
		{
			this.Rules.Remove(aComparisonRule);
		}

		public ComparisonRuleBase GetFirstRuleForColumnName(string aColumnName)
		{
			foreach(ComparisonRuleBase rule in this.Rules)
			{
				// Only single-column rules can match, by their version 1 field name with a
				// case-sensitive comparison; null means none matched.
				if(rule is ComparisonRuleSingleColumn && ((ComparisonRuleSingleColumn)rule).FieldNameVersion1 == aColumnName)
					return rule;
			}

			return null;
		}

		internal bool IsRowsEqual(DataRow aRowVersion1, DataRow aRowVersion2)
		{
			foreach(ComparisonRuleBase comparisonRule in _rules)
				if(! comparisonRule.IsEqual(aRowVersion1, aRowVersion2))
					return false;

			// We got here, all rules were found equal.
			return true;

		}

		public static ComparisonRules InferRulesFromDataTables(TableCompareInfo aTableInfoVersion1, TableCompareInfo aTableInfoVersion2)
		{
			ComparisonRules rules = new ComparisonRules();

			foreach(DataColumn column in aTableInfoVersion1.GetNonPrimaryKeyColumns())
			{
				DataColumn column2 = aTableInfoVersion2.Table.Columns[column.ColumnName];

				// Columns absent from version 2, or stored there with another DataType, get no
				// rule and are left out of the comparison.
				if(column2 != null && column.DataType == column2.DataType)
					rules.Add(new ComparisonRuleSingleColumn(column.ColumnName));
			}

			return rules;
		}
	}
}
