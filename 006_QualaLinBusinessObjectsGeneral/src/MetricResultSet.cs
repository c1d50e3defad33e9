using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Metric results are saved in their own new transaction, apart from any transaction the caller
    /// has open.
    /// </summary>
    public class MetricResultSet : EntitySet
    {
        public MetricResultSet()
        {
            // RequiresNew means results are saved even if the surrounding transaction rolls back.
            TransactionScope = TransactionScopeEnum.RequiresNew;
        }

        public override Type EntityType
        {
            get { return typeof(MetricResult); }
        }

    }
}
