/*
 * Typed collection that the comparison service names as its EntitySetType, so loaded comparison
 * rows come back as MetricResultAggregationComparison entities.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Typed set for MetricResultAggregationComparison entities.
    /// </summary>
    public class MetricResultAggregationComparisonSet : EntitySet
    {
        public MetricResultAggregationComparisonSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(MetricResultAggregationComparison); }
        }

    }
}
