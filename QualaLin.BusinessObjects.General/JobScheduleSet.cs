/*
 * Typed set whose EntityType tells the base EntitySet to build a JobSchedule for each row.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Typed set for JobSchedule entities.
    /// </summary>
    public class JobScheduleSet : EntitySet
    {
        public JobScheduleSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(JobSchedule); }
        }

    }
}
