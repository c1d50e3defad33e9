using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Service for the task run history table.
    /// </summary>
    public class TaskRunStatusHistoryService : EntityServiceSql
    {
        /// <summary>
        /// History rows are kept as long as log rows (see LogSqlClient).
        /// </summary>
        internal const int RETENTION_DAYS = 90;

        public TaskRunStatusHistoryService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(TaskRunStatusHistorySet); }
        }

        public override string ServiceTableName
        {
            get { return "[QualaLin.TaskRunStatus]"; }
        }

        /// <summary>
        /// Runs of one task, the latest first.
        /// </summary>
        internal TaskRunStatusHistorySet GetAllForTaskGuid(Guid aTaskGuid)
        {
            return (TaskRunStatusHistorySet)GetEntitySet(CommandType.Text,
                String.Format("SELECT * FROM {0} WHERE TaskGuid = @TaskGuid ORDER BY LastRunOnDateTime DESC", ServiceTableName),
                ServiceTableName, -1, true, new DataParameter("@TaskGuid", DbType.Guid, aTaskGuid, 0, 0, 0, ParameterDirection.Input));
        }

        /// <summary>
        /// Deletes the runs older than the retention period and returns how many went.
        /// </summary>
        internal int PurgeExpired(int aCommandTimeoutSeconds)
        {
            return ExecuteNonQuery(CommandType.Text,
                String.Format("DELETE FROM {0} WHERE LastRunOnDateTime < @ExpiredBefore", ServiceTableName), aCommandTimeoutSeconds,
                new DataParameter("@ExpiredBefore", DbType.DateTime, DateTime.Now.AddDays(-RETENTION_DAYS), 0, 0, 0, ParameterDirection.Input));
        }
    }
}
