/*
 * Steps through a late-bound enumerable object by position, from 0 up to its Count minus 1,
 * reading each item through the object's indexer.
 */
using System.Collections;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Enumerates the items of a late bound enumerable object.
	/// </summary>
	public class LateBoundObjectItemEnumerator : IEnumerator
	{
		private LateBoundEnumerableObjectBase _lateBoundObject;
		/// <summary>
		/// -1 places the enumerator before the first item, so MoveNext must succeed before Current
		/// is read.
		/// </summary>
		private int _currentPosition = -1;


		public LateBoundObjectItemEnumerator(LateBoundEnumerableObjectBase aLateBoundObject)
		{
			_lateBoundObject = aLateBoundObject;
		}

		#region IEnumerator Members

		public void Reset()
		{
			_currentPosition = -1;
		}

		public object Current
		{
			get 
			{
				return _lateBoundObject[_currentPosition];
			}
		}

		public bool MoveNext()
		{
			if (_currentPosition < _lateBoundObject.Count - 1)
			{
				_currentPosition++;
				return true;
			}
			else
				return false;
		}

		#endregion
	}
}
