/*
 * Delegate signatures that the comparison rules call to compare whole rows, single values or value
 * arrays, plus an enum of comparison signals.
 */
using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{
	public delegate bool IsEqualForSingleRow(DataRow aRow1, DataRow aRow2);

	public delegate bool IsEqualForSingleColumn(object aValue1, object aValue2);
	public delegate bool IsEqualForMultipleColumns(object[] aValues1, object[] aValues2);

	public enum ComparisonSignalEnum
	{
		SkipComparison,
		Warn,
		Error
	}
}
