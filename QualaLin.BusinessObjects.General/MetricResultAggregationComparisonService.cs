using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Service for comparisons between two metric test results; a child comparison points to its
    /// parent through ParentMetricTestResultComparisonId.
    /// </summary>
    public class MetricResultAggregationComparisonService : EntityServiceSql
    {
        public MetricResultAggregationComparisonService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(MetricResultAggregationComparisonSet); }
        }

        public override string ServiceTableName
        {
            get { return "[MetricTest.Result.Comparison]"; }
        }

        public override string[] ForeignKeyFieldNames
        {
            get { return new string[] { "ParentMetricTestResultComparisonId" }; }
        }

        /// <summary>
        /// The stored top-level comparison of the two results, or null.
        /// </summary>
        internal MetricResultAggregationComparison GetForMetricResultAggregations(Int32 aMetricTestResultId1, Int32 aMetricTestResultId2)
        {
            return (MetricResultAggregationComparison)GetByKeys(
                new string[] { "MetricTestResultId1", "MetricTestResultId2", "ParentMetricTestResultComparisonId" },
                new object[] { aMetricTestResultId1, aMetricTestResultId2, DBNull.Value });
        }

        /// <summary>
        /// Every comparison that takes the given result on either side.
        /// </summary>
        internal MetricResultAggregationComparisonSet GetAllForMetricResultAggregationId(Int32 aMetricTestResultId)
        {
            return (MetricResultAggregationComparisonSet)GetEntitySet(CommandType.Text,
                String.Format("SELECT * FROM {0} WHERE MetricTestResultId1 = @Id OR MetricTestResultId2 = @Id", ServiceTableName),
                ServiceTableName, -1, true, new DataParameter("@Id", DbType.Int32, aMetricTestResultId, 0, 0, 0, ParameterDirection.Input));
        }
    }
}
