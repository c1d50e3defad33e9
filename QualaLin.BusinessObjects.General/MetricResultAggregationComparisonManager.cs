using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for aggregation comparisons, including loading a whole comparison tree.
    /// </summary>
    public class MetricResultAggregationComparisonManager : EntityManager
    {


        protected override Type EntityServiceType
        {
            get { return typeof(MetricResultAggregationComparisonService); }
        }

        public MetricResultAggregationComparisonManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }

        public MetricResultAggregationComparison GetForMetricResultAggregations(Int32 aMetricTestResultId1, Int32 aMetricTestResultId2)
        {
            return ((MetricResultAggregationComparisonService) EntityService).GetForMetricResultAggregations(aMetricTestResultId1, aMetricTestResultId2);
        }

        public MetricResultAggregationComparisonSet GetAllForMetricResultAggregationId(Int32 aMetricTestResultId)
        {
            return ((MetricResultAggregationComparisonService)EntityService).GetAllForMetricResultAggregationId(aMetricTestResultId);
        }

        /// <summary>
        /// Loads the comparison with the given Id, then merges all of its descendants into the same
        /// set.
        /// </summary>
        public MetricResultAggregationComparisonSet GetParentAndChildren(Int32 aId)
        {
            MetricResultAggregationComparisonSet returnComparisonSet = (MetricResultAggregationComparisonSet) EntityService.GetById(aId).EntitySet;

            // Have to disable the notification events or else we get infinite recursion
            // because of notification to the EntityMonitor.
            try
            {
                // Suspends notifications, index maintenance and constraints on the table while the
                // tree is merged.
                returnComparisonSet.DataTable.BeginLoadData();

                RecurseGetChildMetricResultAggregationComparisons(returnComparisonSet, returnComparisonSet);

            }
            finally
            {
                // This call ends the load mode started above.
                returnComparisonSet.DataTable.EndLoadData();
            }

            return returnComparisonSet;
        }

        /// <summary>
        /// Depth-first walk that merges every descendant set into aCombinedSet. It ends only where
        /// a comparison has no children, so a cycle in the parent links would never end.
        /// </summary>
        private void RecurseGetChildMetricResultAggregationComparisons(MetricResultAggregationComparisonSet aComparisonSet, MetricResultAggregationComparisonSet aCombinedSet)
        {
            foreach (MetricResultAggregationComparison comparison in aComparisonSet)
            {
                if (comparison.ChildComparisons.Count > 0)
                {
                    // There can be duplicate rows in the child sets if there are multiple parents
                    // or grandparents for a set of results in the aCombinedSet as multiple parents/grandparents 
                    // can encompass a single set of results.  In this case we can not enforce constraints.

                    aCombinedSet.DataSet.Merge(comparison.ChildComparisons.DataSet);
                    // Merged rows are marked unchanged so that loading them is not seen as pending
                    // edits.
                    aCombinedSet.DataSet.AcceptChanges();

                    RecurseGetChildMetricResultAggregationComparisons(comparison.ChildComparisons, aCombinedSet);
                }
            }

        }

    }
}
