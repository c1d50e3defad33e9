/*
 * Holds the total of one numeric DataTable column as a metric string. CreateForColumns makes one
 * metric per decimal, int, double or long column. PersistDetails sums the column into
 * MetricStringValue, and CompareTo only tells equal totals from different ones.
 */
using System;
using System.Data;
using System.Collections;

namespace QualaLin.NonVisual.Data.Utils
{
    public class DataTableNumericColumnTotalsMetric : MetricBase
    {
        /// <summary>
        /// Null when the parameterless constructor is used. Name then falls back to the persisted
        /// MetricResult's name, and PersistDetails has no column to sum.
        /// </summary>
        private DataColumn _column;

        public DataTableNumericColumnTotalsMetric()
        {
        }

        public DataTableNumericColumnTotalsMetric(DataColumn aColumn)
            : base(aColumn)
        {
            _column = aColumn;
        }

        public override void PersistDetails()
        {
            // For a column named Amount this computes SUM([Amount]). The column name is bracketed
            // and escaped, and an all-null column yields an empty string.
            MetricStringValue = _column.Table.Compute(String.Format("SUM([{0}])", _column.ColumnName.Replace("\\", "\\\\").Replace("]", "\\]")), null).ToString();
        }

        public override int CompareTo(MetricBase aMetric)
        {
            // An empty value on either side is treated as a match.
            if (String.IsNullOrEmpty(aMetric.MetricStringValue) || String.IsNullOrEmpty(MetricStringValue))
                return 0;

            // When the other metric holds NaN or an infinity text, compared case-insensitively,
            // the totals also count as equal.
            if (String.Compare(aMetric.MetricStringValue, "NaN", true) == 0)
                return 0;

            if (String.Compare(aMetric.MetricStringValue, "Infinity", true) == 0)
                return 0;

            if (String.Compare(aMetric.MetricStringValue, "-Infinity", true) == 0)
                return 0;

            // The result is only 0 or 1, never negative, so it answers equal or different, not
            // which is larger. For example, "10.5" and "10.50" both parse to 10.5 and give 0.
            return ((Double.Parse(MetricStringValue) == Double.Parse(aMetric.MetricStringValue)) ? 0 : 1);
        }

        public override string Name
        {
            get { return ((_column != null) ? _column.ColumnName : MetricResult.Name); }
        }

        public override ComparisonSignalEnum ComparisonSignal
        {
            // Any signal other than SkipComparison makes IsComparable true for this metric.
            get { return ComparisonSignalEnum.Error; }
        }

        public static DataTableNumericColumnTotalsMetric[] CreateForColumns(DataTable aDataTable)
        {
            ArrayList listMetrics = new ArrayList();

            foreach (DataColumn column in aDataTable.Columns)
            {
                // Other numeric types, such as float or short, get no metric.
                if (column.DataType == typeof(decimal) || column.DataType == typeof(int) || column.DataType == typeof(double)
                    || column.DataType == typeof(long))
                {
                    listMetrics.Add(new DataTableNumericColumnTotalsMetric(column));
                }
            }

            return (DataTableNumericColumnTotalsMetric[])listMetrics.ToArray(typeof(DataTableNumericColumnTotalsMetric));
        }
    }
}
