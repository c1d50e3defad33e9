using System;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// ExecutionFinishMetric holds the date when execution finished for a given metric test session.
    /// </summary>
    public class ExecutionFinishMetric : MetricBase
    {
        #region Constructors

        /// <summary>
        /// This no-arg constructor is provided as a convenience in
        /// order to allow instance from CreateInstance.
        /// </summary>
        public ExecutionFinishMetric() {}


        /// <summary>
        /// ExecutionFinishMetric constructor takes a DateTime
        /// that reflects the time when execution was finished.
        /// </summary>
        public ExecutionFinishMetric(DateTime aDate) : base(aDate) {}

        #endregion Constructors


        /// <summary>
        /// Convenience property gets the Name of the metric. 
        /// </summary>
        public override string Name
        {
            // The display label for this metric.
            get{ return "Execution End Date"; }
        }
    }
}
