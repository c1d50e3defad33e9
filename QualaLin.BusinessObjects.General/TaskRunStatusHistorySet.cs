using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Typed set for the rows of the task run history table.
    /// </summary>
    public class TaskRunStatusHistorySet : EntitySet
    {
        public TaskRunStatusHistorySet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(TaskRunStatusHistory); }
        }

    }
}
