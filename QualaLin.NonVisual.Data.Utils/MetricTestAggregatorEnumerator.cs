/*
 * Steps through the child tests of a MetricTestAggregator by index, starting before the first
 * child at -1 and stopping on the last.
 */
using System.Collections;

namespace QualaLin.NonVisual.Data.Utils 
{
    public sealed class MetricTestAggregatorEnumerator : IEnumerator
    {
        public MetricTestAggregatorEnumerator(MetricTestAggregator aAggregator)
            { _aggregator = aAggregator; }

        public bool MoveNext()
        {
            // It stops once the index sits on the last child. With zero children, ChildTestCount-1
            // is -1, so the first call returns false.
            if (_index == _aggregator.ChildTestCount-1)
                return false;
            _index++;
            return true; 
        }
        public void Reset() { _index = -1; }

        public MetricTestBase Current { get { return _aggregator[_index]; } }
        object IEnumerator.Current { get { return Current; } }

        #region Member Fields -----------------------------------------------------
        MetricTestAggregator _aggregator;
        int _index = -1; 
        #endregion 
    }
}
