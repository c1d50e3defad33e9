using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// One row of the job schedule table. Times of day are stored as ticks, the periodicity and
    /// the days of the week as integers.
    /// </summary>
    public class JobSchedule : EntityMonitored
    {
        public JobSchedule(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
            // A new schedule is a daily scheduled task on today's weekday, so the edit screen has
            // a value for every field it reads.
            if (State == DataRowState.Added)
            {
                this["JobCategoryId"] = TaskSchedulerBase.JOB_CATEGORY_ID;
                IsEnabled = true;
                Periodicity = JobPeriodicity.Daily;
                StartDate = DateTime.Today;
                DailyEventEnabledDaysOfWeek = GetDayOfWeekFromDate(DateTime.Today);
                OneTimeEventStartTime = TimeRangeEventStartTime = TimeRangeEventFinishTime = TimeSpan.Zero;
                TimeRangeEventIntervalSeconds = 3600;
                this["NotificationToAdministratorTypeId"] = (int)EmailJobCompletionNotification.Never;
                this["NotificationToCustomEmailAddressTypeId"] = (int)EmailJobCompletionNotification.Never;
            }
        }

        public String JobName
        {
            get { return Convert.ToString(this["JobName"]); }
            set { this["JobName"] = value; }
        }

        /// <summary>
        /// Guid of the task the job runs.
        /// </summary>
        public Guid Guid
        {
            get { return (Guid)this["JobGuid"]; }
            set { this["JobGuid"] = value; }
        }

        public Boolean IsEnabled
        {
            get { return Convert.ToBoolean(this["IsEnabled"]); }
            set { this["IsEnabled"] = value; }
        }

        public JobPeriodicity Periodicity
        {
            get { return (JobPeriodicity)Convert.ToInt32(this["PeriodicityId"]); }
            set { this["PeriodicityId"] = (int)value; }
        }

        public DateTime StartDate
        {
            get { return Convert.ToDateTime(this["StartDate"]); }
            set { this["StartDate"] = value; }
        }

        public TimeSpan OneTimeEventStartTime
        {
            get { return GetTime("OneTimeEventStartTimeTicks"); }
            set { this["OneTimeEventStartTimeTicks"] = value.Ticks; }
        }

        public TimeSpan TimeRangeEventStartTime
        {
            get { return GetTime("TimeRangeEventStartTicks"); }
            set { this["TimeRangeEventStartTicks"] = value.Ticks; }
        }

        public TimeSpan TimeRangeEventFinishTime
        {
            get { return GetTime("TimeRangeEventFinishTicks"); }
            set { this["TimeRangeEventFinishTicks"] = value.Ticks; }
        }

        public Int32 TimeRangeEventIntervalSeconds
        {
            get { return IsNull("TimeRangeEventIntervalSeconds") ? 0 : Convert.ToInt32(this["TimeRangeEventIntervalSeconds"]); }
            set { this["TimeRangeEventIntervalSeconds"] = value; }
        }

        public ScheduledDaysOfWeek DailyEventEnabledDaysOfWeek
        {
            get { return (ScheduledDaysOfWeek)Convert.ToInt32(this["DailyEventEnabledDaysOfWeek"]); }
            set { this["DailyEventEnabledDaysOfWeek"] = (int)value; }
        }

        /// <summary>
        /// Calculated, in-memory column (see JobScheduleService); DBNull for a disabled schedule.
        /// </summary>
        public object NextInvokeDateTime
        {
            get { return this["NextInvokeDateTime"]; }
            set { this["NextInvokeDateTime"] = value; }
        }

        private TimeSpan GetTime(string aTicksColumnName)
        {
            // A missing time is taken as midnight, as the task scheduler reads it.
            return IsNull(aTicksColumnName) ? TimeSpan.Zero : TimeSpan.FromTicks(Convert.ToInt64(this[aTicksColumnName]));
        }

        /// <summary>
        /// The day-of-week flag of the given date, e.g. a Tuesday gives ScheduledDaysOfWeek.Tuesday.
        /// </summary>
        public static ScheduledDaysOfWeek GetDayOfWeekFromDate(DateTime aDate)
        {
            return (ScheduledDaysOfWeek)Enum.Parse(typeof(ScheduledDaysOfWeek), aDate.DayOfWeek.ToString());
        }

        /// <summary>
        /// When the task scheduler would first run this schedule, computed by the same job classes
        /// it uses.
        /// </summary>
        public DateTime GetNextInvokeDateTime()
        {
            JobBase job;

            switch (Periodicity)
            {
                case JobPeriodicity.Daily:
                    job = new JobDaily(JobName, StartDate, null, DailyEventEnabledDaysOfWeek, TimeRangeEventStartTime, null);
                    break;
                case JobPeriodicity.DailyInterval:
                    job = new JobDailyInterval(JobName, StartDate, null, TimeRangeEventIntervalSeconds, DailyEventEnabledDaysOfWeek, TimeRangeEventStartTime, TimeRangeEventFinishTime, null);
                    break;
                case JobPeriodicity.Monthly:
                    job = new JobMonthly(JobName, StartDate, null, TimeRangeEventStartTime, null);
                    break;
                case JobPeriodicity.OneTime:
                    job = new JobOneTime(JobName, StartDate, null, OneTimeEventStartTime, null);
                    break;
                case JobPeriodicity.Weekly:
                    job = new JobWeekly(JobName, StartDate, null, DailyEventEnabledDaysOfWeek, TimeRangeEventStartTime, null);
                    break;
                default:
                    throw new ApplicationException(String.Format("Unhandled periodicity type {0}.", Periodicity));
            }

            job.CalculateInitialInvokeDateTime();
            return job.NextInvokeDateTime;
        }

        /// <summary>
        /// A one-line description of the schedule, e.g. "Daily on Monday, Friday at 09:00:00,
        /// starting 01/02/2024".
        /// </summary>
        public override string ToString()
        {
            string days = DailyEventEnabledDaysOfWeek.ToString();

            switch (Periodicity)
            {
                case JobPeriodicity.OneTime:
                    return String.Format("Once on {0:d} at {1}", StartDate, OneTimeEventStartTime);
                case JobPeriodicity.DailyInterval:
                    return String.Format("Every {0} seconds between {1} and {2} on {3}, starting {4:d}",
                        TimeRangeEventIntervalSeconds, TimeRangeEventStartTime, TimeRangeEventFinishTime, days, StartDate);
                case JobPeriodicity.Monthly:
                    return String.Format("Monthly at {0}, starting {1:d}", TimeRangeEventStartTime, StartDate);
                default:
                    return String.Format("{0} on {1} at {2}, starting {3:d}", Periodicity, days, TimeRangeEventStartTime, StartDate);
            }
        }
    }
}
