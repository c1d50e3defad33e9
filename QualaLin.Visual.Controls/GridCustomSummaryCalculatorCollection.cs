/*
 * Typed collection of GridCustomSummaryCalculatorBase items on CollectionBase: the indexer casts
 * stored items back to that type, and Add and AddRange lock the inner list's SyncRoot while
 * adding.
 */
using System.Collections.Generic;

namespace QualaLin.Visual.Controls
{
    public class GridCustomSummaryCalculatorCollection : System.Collections.CollectionBase
    {
        public GridCustomSummaryCalculatorBase this[int aIndex]
        {
            get { return (GridCustomSummaryCalculatorBase)this.List[aIndex]; }
            set { this.List[aIndex] = value; }
        }

        public int Add(GridCustomSummaryCalculatorBase aGridCustomSummaryCalculatorBase)
        {
            lock (List.SyncRoot)
            {
                return List.Add(aGridCustomSummaryCalculatorBase);
            }
        }

        /// <summary>
        /// Adds items in array order under a single lock, so no other locked Add can interleave
        /// between them.
        /// </summary>
        public void AddRange(GridCustomSummaryCalculatorBase[] aGridCustomSummaryCalculatorBases)
        {
            lock (List.SyncRoot)
            {
                for (int i = 0; i < aGridCustomSummaryCalculatorBases.Length; i++)
                    List.Add(aGridCustomSummaryCalculatorBases[i]);
            }
        }
    }
}
