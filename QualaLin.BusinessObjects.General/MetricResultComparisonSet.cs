/*
 * Typed collection returned by the single-metric comparison service, including the sets loaded per
 * parent; EntityType makes its members MetricResultComparison entities.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Typed set for MetricResultComparison entities.
    /// </summary>
    public class MetricResultComparisonSet : EntitySet
    {
        public MetricResultComparisonSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(MetricResultComparison); }
        }

    }
}
