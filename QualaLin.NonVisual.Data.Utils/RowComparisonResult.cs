/*
 * Holds one row pairing from a table comparison: the row from each version and the status the
 * comparison gave it.
 */
using System.Data;

namespace QualaLin.NonVisual.Data.Utils
{
    public class RowComparisonResult
    {
        public RowComparisonResult(DataRow aRowVersion1, DataRow aRowVersion2, RowComparisonStatus aStatus)
        {
            _rowVersion1        = aRowVersion1;
            _rowVersion2        = aRowVersion2;
            _status             = aStatus; 
        }

        public DataRow RowVersion1              { get { return _rowVersion1; } }
        public DataRow RowVersion2              { get { return _rowVersion2; } }
        /// <summary>
        /// TableSynchronizer reads this status to choose whether to add, update or delete for the
        /// pair.
        /// </summary>
        public RowComparisonStatus Status       { get { return _status; } }

        private DataRow _rowVersion1; 
        private DataRow _rowVersion2; 
        private RowComparisonStatus _status; 
    }
}
