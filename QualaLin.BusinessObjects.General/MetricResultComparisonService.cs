using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Service for the comparisons of single metrics, children of an aggregation comparison. Sets
    /// loaded for a parent also carry the two compared values as Metric1Value and Metric2Value.
    /// </summary>
    public class MetricResultComparisonService : EntityServiceSql
    {
        public MetricResultComparisonService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(MetricResultComparisonSet); }
        }

        public override string ServiceTableName
        {
            get { return "[MetricTest.Result.Comparison.Metric]"; }
        }

        public override string[] ForeignKeyFieldNames
        {
            get { return new string[] { "MetricTestResultComparisonId" }; }
        }

        protected override EntitySet DoGetAllForParent(Entity aParentEntity)
        {
            // The values are joined in from the metric table; the persistence select reads the
            // comparison table alone, so they are never written back.
            return GetEntitySet(CommandType.Text,
                String.Format("SELECT c.*, m1.MetricValue AS Metric1Value, m2.MetricValue AS Metric2Value FROM {0} c " +
                              "LEFT JOIN [MetricTest.Result.Metric] m1 ON m1.Id = c.MetricTestResultMetricId1 " +
                              "LEFT JOIN [MetricTest.Result.Metric] m2 ON m2.Id = c.MetricTestResultMetricId2 " +
                              "WHERE c.MetricTestResultComparisonId = @ParentId", ServiceTableName),
                ServiceTableName, -1, true, new DataParameter("@ParentId", DbType.Int32, ((EntitySql)aParentEntity).Id, 0, 0, 0, ParameterDirection.Input));
        }
    }
}
