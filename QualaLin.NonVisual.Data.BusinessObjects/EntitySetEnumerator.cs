/*
 * Forward enumerator over an EntitySet by position, starting before the first row. Count is reread
 * on each MoveNext, so an empty set stops at once.
 */
using System.Collections;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public sealed class EntitySetEnumerator : IEnumerator
	{
		private EntitySet _entitySet;
		private int       _rowPosition = -1;
				
		public EntitySetEnumerator(EntitySet aEntitySet)
		{
			_entitySet = aEntitySet;
		}

		public bool MoveNext()
		{
			if (_rowPosition == _entitySet.Count - 1)
				return false;
			
			_rowPosition++;
			return true;
		}

		public void Reset()
		{
			_rowPosition = -1;
		}

		object IEnumerator.Current
		{
			get { return this.Current; }
		}

		public Entity Current
		{
			get { return _entitySet[_rowPosition]; }
		}
	}
}
