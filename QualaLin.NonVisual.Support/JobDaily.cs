/*
 * Defines a daily job: a JobDailyInterval whose repeat interval is fixed at one day and which
 * reports Daily periodicity, keeping the given start time for its StartTime property.
 */
using System;

namespace QualaLin.NonVisual.Support
{
    public class JobDaily : JobDailyInterval
    {
        private TimeSpan _startTime;
        public TimeSpan StartTime
        {
            get { return _startTime; }
        }

        #region Constructors

        /// <summary>
        /// The interval handed to the base is one day in seconds (86,400), and the start time fills
        /// two base positions.
        /// </summary>
        public JobDaily(string aJobName, DateTime aStartDate, object aScheduledTask,
                        ScheduledDaysOfWeek aScheduledDays, TimeSpan aStartTime,
                        JobExecutionNotification aExecutionNotification)
            : base(
                aJobName, aStartDate, aScheduledTask,
                Convert.ToInt32(TimeSpan.FromDays(1).TotalSeconds), aScheduledDays, aStartTime,
                aStartTime, aExecutionNotification)
        {
            _startTime = aStartTime;
        }

        #endregion

        public override JobPeriodicity Periodicity
        {
            get { return JobPeriodicity.Daily; }
        }
    }
}
