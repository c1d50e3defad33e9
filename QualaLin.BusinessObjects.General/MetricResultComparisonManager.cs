/*
 * Manager whose EntityServiceType points the base EntityManager at MetricResultComparisonService,
 * so its EntityService runs the per-parent query that also reads both compared metric values.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Manager for the comparisons of single metrics.
    /// </summary>
    public class MetricResultComparisonManager : EntityManager
    {
        protected override Type EntityServiceType
        {
            get { return typeof(MetricResultComparisonService); }
        }

        public MetricResultComparisonManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }
    }
}
