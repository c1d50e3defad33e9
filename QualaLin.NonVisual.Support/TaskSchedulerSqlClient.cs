/*
 * Loads scheduled jobs from a SQL job-schedule table and writes back each run's result, as the
 * SQL-based TaskSchedulerBase. LoadJobs and LoadJob fill one SELECT template with the table name
 * from AppController.AppSettings and a WHERE condition. They then turn each row into a job through
 * CreateJobFromDataRecord. UpdateJobStatus records the last run time, status and error. Every
 * query and update is limited to JobCategoryId 1, and each call opens and disposes its own
 * DbAccessBase.
 */
using System;
using System.Text;
using System.Data;

namespace QualaLin.NonVisual.Support
{
  public sealed class TaskSchedulerSqlClient : TaskSchedulerBase
  {
    #region CONSTANTS
    private const string JOB_SCHEDULE_TABLE_NAME = "[QualaLin.JobSchedule]";
    #endregion

    #region METHODS

    #region Private Methods
    /// <summary>
    /// Columns are read by position, so their order must match the SELECT list in
    /// CommonSqlTemplate. Null tick columns become TimeSpan.Zero, a null interval becomes 0, and a
    /// null custom address stays null. A tick is 100 ns, so 36000000000 ticks is one hour.
    /// </summary>
    private JobBase CreateJobFromDataRecord(IDataRecord aDataRecord)
    {
      return base.CreateJob(aDataRecord.GetInt32(0), //JobCategoryId
                            aDataRecord.GetString(1), //JobName
                            aDataRecord.GetGuid(2), //JobGuid
                            (JobPeriodicity)aDataRecord.GetInt32(3), //PeridiocityId
                            aDataRecord.GetDateTime(4), //StartDate
                            aDataRecord.IsDBNull(5) ? TimeSpan.Zero : TimeSpan.FromTicks(aDataRecord.GetInt64(5)), //OneTimeEventStartTimeTicks
                            aDataRecord.IsDBNull(6) ? TimeSpan.Zero : TimeSpan.FromTicks(aDataRecord.GetInt64(6)), //TimeRangeEventStartTicks
                            aDataRecord.IsDBNull(7) ? TimeSpan.Zero : TimeSpan.FromTicks(aDataRecord.GetInt64(7)), //TimeRangeEventFinishTicks
                            aDataRecord.IsDBNull(8) ? 0 : aDataRecord.GetInt32(8), //TimeRangeEventIntervalSeconds
                            (ScheduledDaysOfWeek)aDataRecord.GetInt32(9), //DailyEventEnabledDaysOfWeek
                            new JobExecutionNotification((EmailJobCompletionNotification)aDataRecord.GetInt32(10), //NotificationToAdministratorTypeId
                                                        (EmailJobCompletionNotification)aDataRecord.GetInt32(11), //NotificationToCustomEmailAddressTypeId
                                                        aDataRecord.IsDBNull(12) ? null : aDataRecord.GetString(12))); //ErrorNotificationCustomEmailAddress
    }
    #endregion

    #region Protected Methods

    /// <summary>
    /// {0} takes the table name and {1} an extra condition. For example, with "IsEnabled = 1" the
    /// query ends "WHERE JobCategoryId = 1 AND IsEnabled = 1".
    /// </summary>
    private string CommonSqlTemplate
    {
      get
      {
        return "SELECT JobCategoryId, JobName, JobGuid, " +
               "PeriodicityId, " +
               "StartDate, " +
               "OneTimeEventStartTimeTicks, TimeRangeEventStartTicks, TimeRangeEventFinishTicks, TimeRangeEventIntervalSeconds, DailyEventEnabledDaysOfWeek, " +
               "NotificationToAdministratorTypeId, NotificationToCustomEmailAddressTypeId, ErrorNotificationCustomEmailAddress " +
               "FROM {0} " +
               "WHERE JobCategoryId = " + 1.ToString() +
               " AND {1}";
      }
    }
    protected override void LoadJobs()
    {
      using (DbAccessBase DbAccess = AppController.CreateDbAccessObject())
      {
        // Only enabled rows are read, and each becomes a job added to JobScheduler.
        string SqlCommand = string.Format(CommonSqlTemplate, AppController.AppSettings.AppSupportDatabaseObjectName(JOB_SCHEDULE_TABLE_NAME), "IsEnabled = 1");
        using (IDataReader DataReader = DbAccess.ExecuteReader(CommandType.Text, SqlCommand))
        {
          while (DataReader.Read())
          {
            this.JobScheduler.AddJob(this.CreateJobFromDataRecord(DataReader));
          }
        }
      }
    }
    protected override JobBase LoadJob(string aJobName)
    {
      using (DbAccessBase DbAccess = AppController.CreateDbAccessObject())
      {
        // This lookup has no IsEnabled condition, so a disabled job is returned too. Only the
        // first row is used, and null is returned when no row matches.
        string SqlCommand = string.Format(CommonSqlTemplate, AppController.AppSettings.AppSupportDatabaseObjectName(JOB_SCHEDULE_TABLE_NAME), string.Format("JobName = {0}", Utils.SurroundWithSingleQuotesForSql(aJobName)));
        using (IDataReader DataReader = DbAccess.ExecuteReader(CommandType.Text, SqlCommand))
        {
          return DataReader.Read() ? this.CreateJobFromDataRecord(DataReader) : null;
        }
      }
    }
    protected override void UpdateJobStatus(string aJobName, string aStatus, string aErrorDescription)
    {
      using (DbAccessBase DbAccess = AppController.CreateDbAccessObject())
      {
        // GETDATE() takes the time from the database server. A null or empty error description is
        // written as SQL NULL. Category 1 matches the rows the SELECT template reads.
        string SqlCommand = string.Format("UPDATE {0} SET LastRunDateTime = GETDATE(), LastRunStatus = {1}, LastRunErrorDescription = {2} WHERE JobCategoryId = {3} AND JobName = {4}",
                                          AppController.AppSettings.AppSupportDatabaseObjectName(JOB_SCHEDULE_TABLE_NAME),
                                          Utils.SurroundWithSingleQuotesForSql(aStatus),
                                          string.IsNullOrEmpty(aErrorDescription) ? "NULL" : Utils.SurroundWithSingleQuotesForSql(aErrorDescription),
                                          1,
                                          Utils.SurroundWithSingleQuotesForSql(aJobName));
        DbAccess.ExecuteNonQuery(CommandType.Text, SqlCommand);
      }
    }
    #endregion

    #region Public Methods
    #region Constructor
    public TaskSchedulerSqlClient() : 
      base()
    {
    }
    #endregion
    #endregion

    #endregion
  }
}
