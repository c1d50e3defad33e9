using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// The stored result of one metric test run: its header, its metrics and, for a test that
    /// groups others, the results of its child tests.
    /// </summary>
    public class MetricResultAggregation : EntityMonitored
    {
        public MetricResultAggregation(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
            // A new result counts as passed with no tests until the run fills it in.
            if (State == DataRowState.Added)
            {
                TestCount = 0;
                TestFailedCount = 0;
                IsFailed = false;
            }
        }

        /// <summary>
        /// Name of the MetricTestTypeEnum member that ran, e.g. "EnumMetricTest".
        /// </summary>
        [RequiredField]
        public String MetricTestTypeCode
        {
            get { return Convert.ToString(this["MetricTestTypeCode"]); }
            set { this["MetricTestTypeCode"] = value; }
        }

        public MetricTestTypeEnum MetricTestType
        {
            get { return (MetricTestTypeEnum)Enum.Parse(typeof(MetricTestTypeEnum), MetricTestTypeCode); }
        }

        [RequiredField]
        public String Name
        {
            get { return Convert.ToString(this["Name"]); }
            set { this["Name"] = value; }
        }

        /// <summary>
        /// What the test ran against, e.g. an enum's full name; DBNull when it has no target.
        /// </summary>
        public object TargetObjectId
        {
            get { return this["TargetObjectId"]; }
            set { this["TargetObjectId"] = value; }
        }

        public String TargetSourceName
        {
            get { return Convert.ToString(this["TargetSourceName"]); }
            set { this["TargetSourceName"] = value; }
        }

        public String TargetVersion
        {
            get { return Convert.ToString(this["TargetVersion"]); }
            set { this["TargetVersion"] = value; }
        }

        public Int32 TestCount
        {
            get { return Convert.ToInt32(this["TestCount"]); }
            set { this["TestCount"] = value; }
        }

        public Int32 TestFailedCount
        {
            get { return Convert.ToInt32(this["TestFailedCount"]); }
            set { this["TestFailedCount"] = value; }
        }

        public Boolean IsFailed
        {
            get { return Convert.ToBoolean(this["IsFailed"]); }
            set { this["IsFailed"] = value; }
        }

        public DateTime StartDateTime
        {
            get { return Convert.ToDateTime(this["StartDateTime"]); }
            set { this["StartDateTime"] = value; }
        }

        public DateTime FinishDateTime
        {
            get { return Convert.ToDateTime(this["FinishDateTime"]); }
            set { this["FinishDateTime"] = value; }
        }

        /// <summary>
        /// The exception text of a run that threw.
        /// </summary>
        public String FailureDetail
        {
            get { return Convert.ToString(this["FailureDetail"]); }
            set { this["FailureDetail"] = value; }
        }

        /// <summary>
        /// Results of the tests this test groups; they point here through ParentMetricTestResultId.
        /// </summary>
        [ChildSet]
        public MetricResultAggregationSet ChildTests
        {
            get { return (MetricResultAggregationSet)LazyLoadChildSet("ChildTests", typeof(MetricResultAggregationManager)); }
        }

        [ChildSet]
        public MetricResultSet Metrics
        {
            get { return (MetricResultSet)LazyLoadChildSet("Metrics", typeof(MetricResultManager)); }
        }
    }
}
