/*
 * Entity that compares two metric test results by id and holds warning and error flags, a comment
 * and an optional parent comparison. Each comparison owns two lazily loaded child sets: nested
 * aggregation comparisons of the same type, and the per-metric comparisons.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class MetricResultAggregationComparison : EntityMonitored
    {

        public MetricResultAggregationComparison(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
            // The flags default to false on new rows so that their Boolean getters do not meet
            // DBNull.
            if (State == DataRowState.Added)
            {
                IsError = false;
                IsWarning = false;
            }
        }

        public Int32 MetricTestResultId1
        {
            get { return Convert.ToInt32(this["MetricTestResultId1"]); }
            set { this["MetricTestResultId1"] = value; }
        }

        public Int32 MetricTestResultId2
        {
            get { return Convert.ToInt32(this["MetricTestResultId2"]); }
            set { this["MetricTestResultId2"] = value; }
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

        /// <summary>
        /// Typed as object, so a DBNull value is returned as it is instead of being converted.
        /// </summary>
        public object Comment
        {
            get { return this["Comment"]; }
            set { this["Comment"] = value; }
        }

        /// <summary>
        /// Also typed as object, so a DBNull value passes through unconverted.
        /// </summary>
        public object ParentMetricTestResultComparisonId
        {
            get { return this["ParentMetricTestResultComparisonId"]; }
            set { this["ParentMetricTestResultComparisonId"] = value; }
        }

        /// <summary>
        /// Child comparisons are saved with this parent: deleted when it is deleted, and given its
        /// key when it is inserted or modified.
        /// </summary>
        [ChildSet(PersistDeletedParentEnum.DeleteChildren, PersistModifiedParentEnum.UpdateAllChildForeignKeys)]
        public MetricResultAggregationComparisonSet ChildComparisons
        {
            get
            {
                // Loaded on first access through MetricResultAggregationComparisonManager under
                // the name ChildComparisons.
                return (MetricResultAggregationComparisonSet) LazyLoadChildSet("ChildComparisons", typeof(MetricResultAggregationComparisonManager));
            }
        }

        [ChildSet]
        public MetricResultComparisonSet MetricComparisons
        {
            get
            {
                // Loaded on first access through MetricResultComparisonManager; the plain ChildSet
                // attribute carries none of the delete or key-update options that ChildComparisons
                // has.
                return (MetricResultComparisonSet) LazyLoadChildSet("MetricComparisons", typeof(MetricResultComparisonManager));
            }
        }

    }
}
