using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for job schedules.
    /// </summary>
    public class JobScheduleManager : EntityManager
    {
        protected override Type EntityServiceType
        {
            get { return typeof(JobScheduleService); }
        }

        public JobScheduleManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }

        /// <summary>
        /// Every schedule of one job category, each with its NextInvokeDateTime filled in.
        /// </summary>
        public JobScheduleSet GetAllForJobCategoryId(int aCategoryId)
        {
            return ((JobScheduleService)EntityService).GetAllForJobCategoryId(aCategoryId);
        }
    }
}
