/*
 * Reads and writes metric result rows in the metric test result table and returns them as
 * MetricResultSet collections.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class MetricResultService : EntityServiceSql
    { 
        public MetricResultService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(MetricResultSet); }
        }

        public override string ServiceTableName
        {
            get { return "[MetricTest.Result.Metric]"; }
        }


        /// <summary>
        /// Each metric result is linked to its parent test result through this column, which
        /// MetricResult exposes as MetricTestResultId.
        /// </summary>
        public override string[] ForeignKeyFieldNames
        {
            get { return new string[] {"MetricTestResultId" }; }
        }


    }
}
