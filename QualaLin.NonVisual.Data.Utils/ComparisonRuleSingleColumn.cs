/*
 * Compares one column between two row versions, where the column may have a different name in each
 * version. The comparison uses a supplied delegate or, when none is given, a null-aware Equals
 * rule. Initialize looks up and caches the two DataColumn objects, and DoIsEqual reads one value
 * from each row through them.
 */
using System;
using System.Data;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
	public sealed class ComparisonRuleSingleColumn : ComparisonRuleBase
	{
		private string _fieldNameVersion1, _fieldNameVersion2;
		private DataColumn _columnVersion1, _columnVersion2;

		private IsEqualForSingleColumn _isEqualDelegate;

		internal string FieldNameVersion1
		{
			get { return this._fieldNameVersion1; }
		}

		internal string FieldNameVersion2
		{
			get { return this._fieldNameVersion2; }
		}

		public ComparisonRuleSingleColumn(string aFieldNameInBothVersions) : this(aFieldNameInBothVersions, aFieldNameInBothVersions)
		{}

		public ComparisonRuleSingleColumn(string aFieldNameInBothVersions, IsEqualForSingleColumn aIsEqualDelegate) : this(aFieldNameInBothVersions, aFieldNameInBothVersions, aIsEqualDelegate)
		{}

		public ComparisonRuleSingleColumn(string aFieldNameVersion1, string aFieldNameVersion2) : this(aFieldNameVersion1, aFieldNameVersion2, null)
		{}

		public ComparisonRuleSingleColumn(string aFieldNameVersion1, string aFieldNameVersion2, IsEqualForSingleColumn aIsEqualDelegate)
		{
			_fieldNameVersion1 = aFieldNameVersion1;
			_fieldNameVersion2 = aFieldNameVersion2;

			// A null delegate falls back to the basic rule, so the shorter constructors and a null
			// argument all end up with a working comparer.
			_isEqualDelegate = aIsEqualDelegate != null ? aIsEqualDelegate : new IsEqualForSingleColumn(IsEqualForSingleColumnBasicRule);
		}

		public static bool IsEqualForSingleColumnBasicRule(object aValue1, object aValue2)
		{
			// A null-like first value matches only a null-like second value. Otherwise Equals on
			// boxed values also checks type: Int32 5 against Int32 5 is equal, but Int32 5 against
			// Int64 5 is not.
			return QualaLin.NonVisual.Support.Utils.IsNullLike(aValue1) ? QualaLin.NonVisual.Support.Utils.IsNullLike(aValue2) : aValue1.Equals(aValue2);
		}

		public static bool IsEqualForSingleColumnTimStringCaseInsensitiveRule(object aValue1, object aValue2)
		{
			// Tries the basic rule first; if that fails, two strings still match when trimmed and
			// compared ignoring case, e.g. " Abc" and "abc ".
			return IsEqualForSingleColumnBasicRule(aValue1, aValue2) ||
				    ( aValue1 is string && aValue2 is string ? String.Compare(((string)aValue1).Trim(), ((string)aValue2).Trim(), true) == 0 : false);
		}

		protected override bool DoIsEqual(DataRow aRowVersion1, DataRow aRowVersion2)
		{
			return _isEqualDelegate(aRowVersion1[this._columnVersion1], aRowVersion2[this._columnVersion2]);
		}

		protected override void Initialize(DataRow aRowVersion1, DataRow aRowVersion2)
		{
			this._columnVersion1 = this.GetColumnFromFieldName(aRowVersion1, this._fieldNameVersion1, TableCompareVersion.Version1);
			this._columnVersion2 = this.GetColumnFromFieldName(aRowVersion2, this._fieldNameVersion2, TableCompareVersion.Version2);
		}

		private DataColumn GetColumnFromFieldName(DataRow aDataRow, string aFieldName, TableCompareVersion aVersion)
		{
			DataColumn column = aDataRow.Table.Columns[aFieldName];

			if(column != null)
				return column;
			else
				throw new ApplicationException(string.Format("Could not locate {0} in {1} table.", aFieldName, aVersion));
		}
	}
}
