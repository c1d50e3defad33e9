using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Service for metric test results; a child test's result points to its parent's through
    /// ParentMetricTestResultId.
    /// </summary>
    public class MetricResultAggregationService : EntityServiceSql
    {
        /// <summary>
        /// Results are kept as long as log rows (see LogSqlClient).
        /// </summary>
        internal const int RETENTION_DAYS = 90;

        public MetricResultAggregationService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(MetricResultAggregationSet); }
        }

        public override string ServiceTableName
        {
            get { return "[MetricTest.Result]"; }
        }

        public override string[] ForeignKeyFieldNames
        {
            get { return new string[] { "ParentMetricTestResultId" }; }
        }

        /// <summary>
        /// Deletes the results started before the retention period, with their metrics, and
        /// returns how many results went.
        /// </summary>
        internal int PurgeExpired(int aCommandTimeoutSeconds)
        {
            DataParameter expiredBefore = new DataParameter("@ExpiredBefore", DbType.DateTime, DateTime.Now.AddDays(-RETENTION_DAYS), 0, 0, 0, ParameterDirection.Input);

            ExecuteNonQuery(CommandType.Text,
                String.Format("DELETE FROM [MetricTest.Result.Metric] WHERE MetricTestResultId IN (SELECT Id FROM {0} WHERE StartDateTime < @ExpiredBefore)", ServiceTableName),
                aCommandTimeoutSeconds, expiredBefore);
            return ExecuteNonQuery(CommandType.Text,
                String.Format("DELETE FROM {0} WHERE StartDateTime < @ExpiredBefore", ServiceTableName),
                aCommandTimeoutSeconds, expiredBefore);
        }
    }
}
