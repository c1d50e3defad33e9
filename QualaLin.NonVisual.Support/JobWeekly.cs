/*
 * Defines a weekly job as a daily job limited to one day of the week and reporting Weekly
 * periodicity; the one-day interval and the start time still come from the JobDaily base
 * constructor.
 */
using System;

namespace QualaLin.NonVisual.Support
{
    public class JobWeekly : JobDaily
    {
        #region Constructors

        public JobWeekly(string aJobName, DateTime aStartDate, object aScheduledTask,
                         ScheduledDaysOfWeek aDaysOfWeek, TimeSpan aStartTime,
                         JobExecutionNotification aExecutionNotification)
            : base(aJobName, aStartDate, aScheduledTask, aDaysOfWeek, aStartTime, aExecutionNotification)
        {
            // The base constructor has already run when this check happens; any value other than
            // exactly one of the seven single-day members is rejected with an
            // ApplicationException.
            if (aDaysOfWeek != ScheduledDaysOfWeek.Sunday && aDaysOfWeek != ScheduledDaysOfWeek.Monday &&
                aDaysOfWeek != ScheduledDaysOfWeek.Tuesday && aDaysOfWeek != ScheduledDaysOfWeek.Wednesday &&
                aDaysOfWeek != ScheduledDaysOfWeek.Thursday && aDaysOfWeek != ScheduledDaysOfWeek.Friday &&
                aDaysOfWeek != ScheduledDaysOfWeek.Saturday)
                throw new ApplicationException("You can only select one day of the week to run this job.");
        }

        #endregion

        public override JobPeriodicity Periodicity
        {
            get { return JobPeriodicity.Weekly; }
        }
    }
}
