/*
 * Keeps the metrics reported by one metric test and ties each one back to that test. Every add
 * goes through DoAdd, which sets the metric's ParentMetricTest and then rejects any metric whose
 * runtime type is not in the parent's ReportableMetricTypes. The test must therefore declare a
 * type before any value of that type is added. Lookups work by position, or by exact runtime type
 * plus result name.
 */
using System;
using System.Collections;

namespace QualaLin.NonVisual.Data.Utils
{
    public class MetricCollection : CollectionBase
    {
        #region Constructors-------------------------------------------------------------
        internal MetricCollection(MetricTestBase aParentMetricTest)
        {
            _parentMetricTest = aParentMetricTest;
        }
        #endregion 

        #region Public Methods  -------------------------------------------------------
        public void Add(MetricBase aMetric)        { DoAdd(aMetric); }
        /// <summary>
        /// Items are added one at a time, so if one fails the type check, the earlier items of the
        /// array stay in the list.
        /// </summary>
        public void Add(MetricBase[] aMetricsArray)     { foreach (MetricBase lMetric in aMetricsArray) DoAdd(lMetric); }

        public void Remove(MetricBase aMetric)     { List.Remove(aMetric); }
        #endregion 

        #region Public Properties  -----------------------------------------------------
        public MetricBase this[int aIndex]  { get { return (MetricBase)List[aIndex];} }

        /// <summary>
        /// The match uses the exact runtime type, not subclasses, and compares the name
        /// case-sensitively; it returns the first match or null.
        /// </summary>
        public MetricBase this[Type aType, string aName] 
        {  
            get 
            {   
                foreach(MetricBase lMetric in this.List)
                    if (lMetric.GetType() == aType && lMetric.MetricResult.Name.Equals(aName))
                        return lMetric; 
                return null; 
            } 
        }
        #endregion

        #region Private Methods --------------------------------------------------------
        private void DoAdd(MetricBase aMetric)
        {
            // The parent is assigned before the check, so a rejected metric still points at this
            // test after the exception.
            aMetric.ParentMetricTest                    = _parentMetricTest;
            if (!_parentMetricTest.ReportableMetricTypes.Contains(aMetric.GetType()))
                throw new ApplicationException(String.Format(
                    "Metric Type [{0}] must be added to ReportableMetrics of MetricTest before " +
                    "attempting to report a value for it.", aMetric.GetType().Name));
            List.Add(aMetric);
        }
        #endregion

        #region Private Fields ----------------------------------------------------------
        private MetricTestBase                _parentMetricTest;         
        #endregion  
    }
}
