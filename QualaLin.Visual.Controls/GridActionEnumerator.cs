/*
 * Steps through a GridAction array for foreach, one position at a time, starting before the first
 * element.
 */
using System.Collections;

namespace QualaLin.Visual.Controls
{
    public sealed class GridActionEnumerator : IEnumerator
    {
        private GridAction[] _gridActions;
        /// <summary>
        /// Current is valid only after MoveNext has returned true.
        /// </summary>
        private int _rowPosition = -1;

        public GridActionEnumerator(GridAction[] aGridActions)
        {
            _gridActions = aGridActions;
        }
        public bool MoveNext()
        {
            // An empty array gives Length - 1 = -1, so MoveNext returns false at once.
            if (_rowPosition == (_gridActions.Length - 1))
                return false;

            _rowPosition++;
            return true;
        }
        public void Reset()
        {
            _rowPosition = -1;
        }
        public object Current
        {
            get
            {
                return _gridActions[_rowPosition];
            }
        }
    }
}
