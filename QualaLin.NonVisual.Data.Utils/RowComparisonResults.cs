/*
 * Gathers the per-row outcome of comparing two tables and keeps a running count for each of four
 * statuses as results are added. Counts are read through a flag filter that adds up the slots
 * whose flag it contains. IsDifferencesExist is true when the count under the AnyTypeOfDifference
 * filter is positive. GetResultsByStatus returns a nested enumerable that filters the same shared
 * list lazily, at enumeration time.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// A collection of RowComparisonResult instances that represent the results
    /// of comparing two results sets (i.e. DataTables).
    /// </summary>
    public class RowComparisonResults
    {
        private TableCompareInfo _tableCompareInfo1;
        private TableCompareInfo _tableCompareInfo2;
        /// <summary>
        /// Shared by reference with every RowComparisonResultSet, so results added after a set is
        /// made still appear when that set is enumerated.
        /// </summary>
        private List<RowComparisonResult> _comparisonResults = new List<RowComparisonResult>();
        /// <summary>
        /// Slot order is InVersion1Only, InVersion2Only, InBothVersionsButDifferent,
        /// InBothVersionsAndIdentical, and both switches below rely on it.
        /// </summary>
        private int[] _countByStatus = new int[4] { 0, 0, 0, 0 };

        public RowComparisonResults(TableCompareInfo aTableCompareInfo1, TableCompareInfo aTableCompareInfo2)
        {
            _tableCompareInfo1 = aTableCompareInfo1;
            _tableCompareInfo2 = aTableCompareInfo2;
        }

        internal TableCompareInfo TableCompareInfo1
        {
            get { return _tableCompareInfo1; }
        }

        internal TableCompareInfo TableCompareInfo2
        {
            get { return _tableCompareInfo2; }
        }

        internal void Add(RowComparisonResult aComparisonResult)
        {
            // The item is appended before it is counted, so a status the switch does not handle
            // throws with the item already in the list.
            _comparisonResults.Add(aComparisonResult);
            IncrementCountByStatus(aComparisonResult.Status);
        }

        private void IncrementCountByStatus(RowComparisonStatus aStatus)
        {
            switch (aStatus)
            {
                case RowComparisonStatus.InVersion1Only:
                    _countByStatus[0]++;
                    break;
                case RowComparisonStatus.InVersion2Only:
                    _countByStatus[1]++;
                    break;
                case RowComparisonStatus.InBothVersionsButDifferent:
                    _countByStatus[2]++;
                    break;
                case RowComparisonStatus.InBothVersionsAndIdentical:
                    _countByStatus[3]++;
                    break;
                default:
                    throw new ApplicationException(string.Format("RowComparisonStatus {0} not supported.", aStatus));
            }
        }

        /// <summary>
        /// Gets the count by status.
        /// </summary>
        /// <value>The count by status.</value>
        public int GetResultsCountByStatus(RowComparisonStatusFilter aStatusFilter)
        {
            int retVal = 0;

            // Each slot adds its count when the filter contains that slot's flag. For example,
            // counts {3, 2, 5, 7} with InVersion1Only | InVersion2Only give 3 + 2 = 5.
            for (int i=0; i < _countByStatus.Length; i++)
            {
                switch (i)
                {
                    case 0:
                        retVal += ((aStatusFilter & RowComparisonStatusFilter.InVersion1Only) == RowComparisonStatusFilter.InVersion1Only) ? _countByStatus[i] : 0;
                        break;
                    case 1:
                        retVal += ((aStatusFilter & RowComparisonStatusFilter.InVersion2Only) == RowComparisonStatusFilter.InVersion2Only) ? _countByStatus[i] : 0;
                        break;
                    case 2:
                        retVal += ((aStatusFilter & RowComparisonStatusFilter.InBothVersionsButDifferent) == RowComparisonStatusFilter.InBothVersionsButDifferent) ? _countByStatus[i] : 0;
                        break;
                    case 3:
                        retVal += ((aStatusFilter & RowComparisonStatusFilter.InBothVersionsAndIdentical) == RowComparisonStatusFilter.InBothVersionsAndIdentical) ? _countByStatus[i] : 0;
                        break;
                    default:
                        // Reached only if the count array grows past four slots without a matching
                        // case.
                        throw new ApplicationException("Too many items in the _countByStatus array. ");
                }
            }

            return retVal;
        }


        public RowComparisonResultSet GetResultsByStatus(RowComparisonStatusFilter aStatusFilter)
        {
            // Each call wraps the live list together with the filter, and nothing is filtered
            // until enumeration.
            return new RowComparisonResultSet(_comparisonResults, aStatusFilter);
        }

        public bool IsDifferencesExist
        {
            get { return (GetResultsCountByStatus(RowComparisonStatusFilter.AnyTypeOfDifference) > 0); }
        }

        /// <summary>
        /// Provides a statically-typed way to iterate through RowComparisonResult
        /// instances that match a given status filter.
        /// </summary>
        public class RowComparisonResultSet : IEnumerable<RowComparisonResult>
        {
            private List<RowComparisonResult> _comparisonResults;
            private RowComparisonStatusFilter _statusFilter;

            internal RowComparisonResultSet(List<RowComparisonResult> aComparisonResults, RowComparisonStatusFilter aStatusFilter)
            {
                _comparisonResults = aComparisonResults;
                _statusFilter = aStatusFilter;
            }

            #region IEnumerable<RowComparisonResult> Members

            public IEnumerator<RowComparisonResult> GetEnumerator()
            {
                foreach (RowComparisonResult comparisonResult in _comparisonResults)
                {
                    // The status's integer value is used as a bit mask: a result is yielded when
                    // every bit it has is also set in the filter.
                    if (((int)comparisonResult.Status & (int)_statusFilter) == (int)comparisonResult.Status)
                        yield return comparisonResult;
                }
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator IEnumerable.GetEnumerator()
            {
                // The non-generic enumerator reuses the filtered generic one.
                return GetEnumerator();
            }

            #endregion
        }
    }
}
