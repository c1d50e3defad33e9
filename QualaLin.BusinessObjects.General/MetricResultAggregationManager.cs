using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for metric test results.
    /// </summary>
    public class MetricResultAggregationManager : EntityManager
    {
        protected override Type EntityServiceType
        {
            get { return typeof(MetricResultAggregationService); }
        }

        public MetricResultAggregationManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }

        /// <summary>
        /// Deletes the results older than the retention period on the given session.
        /// </summary>
        public static void PurgeExpired(DatabaseSession aDatabaseSession, int aCommandTimeoutSeconds, out int aRecordsAffected)
        {
            aRecordsAffected = ((MetricResultAggregationService)new MetricResultAggregationManager(aDatabaseSession).EntityService).PurgeExpired(aCommandTimeoutSeconds);
        }
    }
}
