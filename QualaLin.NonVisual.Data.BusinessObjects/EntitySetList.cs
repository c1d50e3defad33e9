/*
 * Read-only wrapper exposing a dictionary of child entity sets by name; it holds the given
 * ListDictionary itself, so later changes to it show through.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public sealed class EntitySetList: IEnumerable
	{
		private ListDictionary _internalEntitySetList;

		public EntitySetList(ListDictionary aEntitySetList)
		{
			_internalEntitySetList = aEntitySetList;
		}

		public EntitySet this[string aChildSetName]
		{
			// A name that is not present yields null rather than an exception.
			get	{ return((EntitySet)_internalEntitySetList[aChildSetName]);	}
		}

		public int Count
		{
			get { return(_internalEntitySetList.Count); }
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IDictionaryEnumerator GetEnumerator()
		{
			return(_internalEntitySetList.GetEnumerator());
		}
	}
}
