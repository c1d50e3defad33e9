/*
 * Compares two row versions by gathering the values of several named columns from each row into
 * arrays and passing both arrays to a caller-supplied delegate. Initialize resolves the field
 * names to DataColumn objects against each row's table and caches them. DoIsEqual then reads
 * values through those cached columns, so it depends on Initialize having run against tables that
 * contain every named field.
 */
using System;
using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{
	public sealed class ComparisonRuleMultipleColumns : ComparisonRuleBase
	{
		private string[] _fieldNamesVersion1, _fieldNamesVersion2;
		private DataColumn[] _columnsVersion1, _columnsVersion2;

		/// <summary>
		/// Reused buffers: each comparison overwrites them in place, so a delegate must not keep
		/// the arrays after its call returns.
		/// </summary>
		private object[] _columnsValues1, _columnsValues2;

		private IsEqualForMultipleColumns _isEqualDelegate;

		internal string[] FieldNamesVersion1
		{
			get { return this._fieldNamesVersion1; }
		}

		internal string[] FieldNamesVersion2
		{
			get { return this._fieldNamesVersion2; }
		}


		public ComparisonRuleMultipleColumns(string[] aFieldNamesVersion1, string[] aFieldNamesVersion2, IsEqualForMultipleColumns aIsEqualDelegate)
		{
			_fieldNamesVersion1 = aFieldNamesVersion1;
			_fieldNamesVersion2 = aFieldNamesVersion2;
			_isEqualDelegate    = aIsEqualDelegate;

			// The two arrays may differ in length; each side gets one slot per field name of its
			// own version.
			_columnsValues1 = new object[_fieldNamesVersion1.Length];
			_columnsValues2 = new object[_fieldNamesVersion2.Length];

			if (_isEqualDelegate == null)
				throw new ApplicationException("aIsEqualDelegate must be provided in order for this class to function.");
		}

		protected override bool DoIsEqual(DataRow aRowVersion1, DataRow aRowVersion2)
		{
			this.PopulateColumnValues1(aRowVersion1);
			this.PopulateColumnValues2(aRowVersion2);

			return _isEqualDelegate(_columnsValues1, _columnsValues2);
		}

		private void PopulateColumnValues1(DataRow aRow)
		{
			for ( int i = 0; i < _columnsValues1.Length; i++ )
				_columnsValues1[i] = aRow[_columnsVersion1[i]];
		}
		
		private void PopulateColumnValues2(DataRow aRow)
		{
			for ( int i = 0; i < _columnsValues2.Length; i++ )
				_columnsValues2[i] = aRow[_columnsVersion2[i]];
		}

		protected override void Initialize(DataRow aRowVersion1, DataRow aRowVersion2)
		{
			this._columnsVersion1 = this.GetColumnsFromFieldNames(aRowVersion1, this._fieldNamesVersion1, TableCompareVersion.Version1);
			this._columnsVersion2 = this.GetColumnsFromFieldNames(aRowVersion2, this._fieldNamesVersion2, TableCompareVersion.Version2);
		}

		private DataColumn[] GetColumnsFromFieldNames(DataRow aDataRow, string[] aFieldNames, TableCompareVersion aVersion)
		{
			DataColumn[] columns = new DataColumn[aFieldNames.Length];

			for(int i = 0; i < columns.Length; i++)
			{
				// Stops at the first name missing from the row's table and names the version in
				// the message, e.g. "Could not locate Price in Version2 table."
				DataColumn column = aDataRow.Table.Columns[aFieldNames[i]];

				if(column != null)
					columns[i] = column;
				else
					throw new ApplicationException(string.Format("Could not locate {0} in {1} table.", aFieldNames[i], aVersion));
			}

			return columns;
		}
	}
}
