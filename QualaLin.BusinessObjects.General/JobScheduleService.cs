/*
 * Loads and persists job schedules, adding to every loaded set a computed NextInvokeDateTime
 * column that is not part of the stored table. Loads go through the DoGetEntitySet override, which
 * calls the base loader and then fills the extra column from each schedule's own next-run
 * calculation. Persistence uses an explicit column list that leaves the computed column out.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class JobScheduleService : EntityServiceSql
    {
        public JobScheduleService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(JobScheduleSet); }
        }

        public override string ServiceTableName
        {
            get { return "[QualaLin.JobSchedule]"; }
        }

        /// <summary>
        /// Returns every schedule in the given job category; because the load passes through
        /// DoGetEntitySet, the result also carries NextInvokeDateTime.
        /// </summary>
        internal JobScheduleSet GetAllForJobCategoryId(int aCategoryId)
        {
            string sqlStatement = string.Format("SELECT * FROM {0} WHERE JobCategoryId = {1}",
                                                ServiceTableName, aCategoryId);

            return (JobScheduleSet)GetEntitySet(System.Data.CommandType.Text, sqlStatement);
        }

        protected override EntitySet DoGetEntitySet(System.Data.CommandType aCommandType, string aCommandText, string aDataSetTableName, int aCommandTimeoutSeconds, bool aIsUpdateable, params QualaLin.NonVisual.Support.DataParameter[] aParameters)
        {
            EntitySet jobScheduleSet = base.DoGetEntitySet(aCommandType, aCommandText, aDataSetTableName, aCommandTimeoutSeconds, aIsUpdateable, aParameters);
	
            // Every load through this service gets the computed column, including the one made by
            // GetAllForJobCategoryId.
            AddCalculatedColumns(jobScheduleSet);

            return jobScheduleSet;
        }

        private void AddCalculatedColumns(EntitySet aJobScheduleSet)
        {
            // The column is added after the rows are read, so it exists only in memory.
            aJobScheduleSet.Columns.Add("NextInvokeDateTime", typeof(DateTime));

            foreach(JobSchedule schedule in aJobScheduleSet)
            {
                // Disabled schedules get DBNull instead of a computed time.
                if (schedule.IsEnabled)
                    schedule.NextInvokeDateTime = schedule.GetNextInvokeDateTime();
                else
                    schedule.NextInvokeDateTime = System.DBNull.Value;
            }

            // Accepting changes marks the filled-in values as unchanged, so adding the computed
            // column does not by itself leave rows modified for the next save.
            aJobScheduleSet.AcceptChanges();

        }

        /// <summary>
        /// The explicit list leaves out NextInvokeDateTime and, through the SQL comment markers,
        /// the three LastRun columns, so none of them appear in this statement.
        /// </summary>
        protected override string DataAdapterSelectCommandForPersistence()
        {
            return string.Format(
            @"
        SELECT [Id]
              ,[LastUpdated]
              ,[LastUpdatedBy]
              ,[JobCategoryId]                
              ,[JobName]
              ,[JobGuid]
              ,[PeriodicityId]
              ,[IsEnabled]
              ,[StartDate]
              ,[OneTimeEventStartTimeTicks]
              ,[TimeRangeEventStartTicks]
              ,[TimeRangeEventFinishTicks]
              ,[TimeRangeEventIntervalSeconds]
              ,[DailyEventEnabledDaysOfWeek]
              ,[ScheduleDescription]
              --,[LastRunDateTime]
              --,[LastRunStatus]
              --,[LastRunErrorDescription]
              ,[NotificationToAdministratorTypeId]
              ,[NotificationToCustomEmailAddressTypeId]
              ,[ErrorNotificationCustomEmailAddress]
              ,[Comments]
        FROM  {0}"
           , ServiceTableName);
        }

    }
}
