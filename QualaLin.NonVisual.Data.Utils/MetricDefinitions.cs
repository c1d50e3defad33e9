/*
 * Defines two concrete metric kinds. Each one fixes a display name and passes its measured number
 * to the MetricBase constructor. The column-count metric also overrides ComparisonSignal to return
 * Error, while the execution-length metric keeps whatever the base returns.
 */
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    #region ExecutionLengthMetric ----------------------------------------------------
    /// <summary>
    /// Reports the length of time it took for execution to finish in seconds (and partial seconds).
    /// </summary>
    public class ExecutionLengthMetric : MetricBase
    {   
        #region Constructors ------------------------------------------------------------
        public ExecutionLengthMetric() { }
        public ExecutionLengthMetric(double aLengthInSeconds) : base(aLengthInSeconds) {}
        #endregion 

        #region Public Properties -------------------------------------------------------
        public override string Name { get { return "Execution Length"; } }
        #endregion 
    }
    #endregion 
    
    #region DataTableColumnCountMetric -----------------------------------------------
    public class DataTableColumnCountMetric : MetricBase
    {
        #region Constructors ------------------------------------------------------------
        public DataTableColumnCountMetric() {}
        /// <summary>
        /// The int count goes to the same base constructor that the execution-length metric calls
        /// with its double.
        /// </summary>
        public DataTableColumnCountMetric(int aColumnCount) : base(aColumnCount) {}
        #endregion 
        
        #region Public Properties -------------------------------------------------------
        public override string Name { get { return "DataTable Column Count" ; } }
        /// <summary>
        /// This override forces Error as the comparison signal; the execution-length metric has no
        /// such override.
        /// </summary>
        public override ComparisonSignalEnum ComparisonSignal { get { return ComparisonSignalEnum.Error; } }
        #endregion 
    }
    #endregion 
}
