using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for the task run history.
    /// </summary>
    public class TaskRunStatusManager : EntityManager
    {
        protected override Type EntityServiceType
        {
            get { return typeof(TaskRunStatusHistoryService); }
        }

        public TaskRunStatusManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }

        /// <summary>
        /// Runs of the task with the given Guid, the latest first.
        /// </summary>
        public TaskRunStatusHistorySet GetAllForTaskGuid(Guid aTaskGuid)
        {
            return ((TaskRunStatusHistoryService)EntityService).GetAllForTaskGuid(aTaskGuid);
        }

        /// <summary>
        /// Deletes the history rows older than the retention period on the given session.
        /// </summary>
        public static void PurgeExpired(DatabaseSession aDatabaseSession, int aCommandTimeoutSeconds, out int aRecordsAffected)
        {
            aRecordsAffected = ((TaskRunStatusHistoryService)new TaskRunStatusManager(aDatabaseSession).EntityService).PurgeExpired(aCommandTimeoutSeconds);
        }
    }
}
