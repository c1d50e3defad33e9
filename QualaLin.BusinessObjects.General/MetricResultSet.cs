using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Metric results are saved in a transaction of their own when the caller has none open.
    /// </summary>
    public class MetricResultSet : EntitySet
    {
        public MetricResultSet()
        {
            // EntitySet scope saves the whole set in one transaction, or joins the caller's.
            TransactionScope = TransactionScopeEnum.EntitySet;
        }

        public override Type EntityType
        {
            get { return typeof(MetricResult); }
        }

    }
}
