/*
 * Manager for metric results; it points the base EntityManager at MetricResultService for loading
 * and saving.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class MetricResultManager : EntityManager
    {

        protected override Type EntityServiceType
        {
            get { return typeof(MetricResultService); }
        }

        public MetricResultManager(EntitySession aEntitySession)
            : base(aEntitySession)
        {
        }


    }
}
