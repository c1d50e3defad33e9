/*
 * Typed collection named by the result service's EntitySetType; its EntityType override tells the
 * base set which entity class, MetricResultAggregation, its members are.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Typed set for MetricResultAggregation entities.
    /// </summary>
    public class MetricResultAggregationSet : EntitySet
    {
        public MetricResultAggregationSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(MetricResultAggregation); }
        }

    }
}
