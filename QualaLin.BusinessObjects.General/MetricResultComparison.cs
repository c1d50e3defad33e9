/*
 * Entity that compares one metric of a test result with one metric of another. It holds both
 * metric ids, both values, a difference flag, warning and error flags and a comment. The two
 * values have getters only, so this class never writes them.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class MetricResultComparison : EntityMonitored
    {

        public MetricResultComparison(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
            // Warning and error start as false, but IsDifferent has no default, so on a new row it
            // must be set before it is read, because Convert.ToBoolean rejects DBNull.
            if (State == DataRowState.Added)
            {
                IsError = false;
                IsWarning = false;
            }
        }

        public Int32 MetricTestResultComparisonId
        {
            get { return Convert.ToInt32(this["MetricTestResultComparisonId"]); }
            set { this["MetricTestResultComparisonId"] = value; }
        }

        public Int32 MetricTestResultMetricId1
        {
            get { return Convert.ToInt32(this["MetricTestResultMetricId1"]); }
            set { this["MetricTestResultMetricId1"] = value; }
        }

        public String Metric1Value
        {
            // Convert.ToString turns a DBNull value into an empty string, here and in
            // Metric2Value.
            get { return Convert.ToString(this["Metric1Value"]); }
        }

        public String Metric2Value
        {
            get { return Convert.ToString(this["Metric2Value"]); }
        }

        public Int32 MetricTestResultMetricId2
        {
            get { return Convert.ToInt32(this["MetricTestResultMetricId2"]); }
            set { this["MetricTestResultMetricId2"] = value; }
        }

        public Boolean IsDifferent
        {
            get { return Convert.ToBoolean(this["IsDifferent"]); }
            set { this["IsDifferent"] = value; }
        }

        public Boolean IsWarning
        {
            get { return Convert.ToBoolean(this["IsWarning"]); }
            set { this["IsWarning"] = value; }
        }

        public Boolean IsError
        {
            get { return Convert.ToBoolean(this["IsError"]); }
            set { this["IsError"] = value; }
        }

        public String Comment
        {
            get { return Convert.ToString(this["Comment"]); }
            set { this["Comment"] = value; }
        }

    }
}
