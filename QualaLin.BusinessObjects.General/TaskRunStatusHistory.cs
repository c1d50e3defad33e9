using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// One row of the task run history table, written by the task manager after each run.
    /// </summary>
    public class TaskRunStatusHistory : EntitySqlImmutable
    {
        public TaskRunStatusHistory(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
        }
    }
}
