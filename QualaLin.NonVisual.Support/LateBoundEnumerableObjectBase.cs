/*
 * Base for late-bound wrappers over a COM collection: Count and the indexer call the wrapped
 * object's count and item properties by name, and each raw item is wrapped in the type
 * CollectionItemType gives, which must derive from LateBoundObjectBase.
 */
using System;
using System.Reflection.Emit;
using System.Collections;
using System.Collections.Generic;

namespace QualaLin.NonVisual.Support
{
	public abstract class LateBoundEnumerableObjectBase : LateBoundObjectHierarchyMemberBase, IEnumerable
	{
		public LateBoundEnumerableObjectBase(LateBoundObjectHierarchyMemberBase aParent, object aComObject) : base(aParent, aComObject) {}

		protected virtual string CountPropertyName
		{
			get { return "Count"; }
		}

		protected virtual string ItemPropertyName
		{
			get { return "Item"; }
		}

		protected virtual bool IsOneBasedIndex
		{
			get { return false;	}	// base-0
		}

		public int Count
		{
			get { return Convert.ToInt32(InvokeGetProperty(CountPropertyName)); }
		}

		public object this[int aIndex]
		{
			get
			{
				// A one-based subclass shifts the index, so index 0 asks the COM object for item
				// 1; the call is made before the item type is checked.
				object lItem = InvokeGetProperty(ItemPropertyName, IsOneBasedIndex ? aIndex + 1 : aIndex);

				if (!this.CollectionItemType.IsSubclassOf(typeof(LateBoundObjectBase))) throw new ApplicationException(String.Format("Class {0}: collection item type {1} is not derived from LateBoundObject.", GetType().FullName, CollectionItemType.FullName));

				return Utils.CreateInstance(CollectionItemType, new object[]{this, lItem});
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public LateBoundObjectItemEnumerator GetEnumerator()
		{
			return new LateBoundObjectItemEnumerator(this);
		}

		public abstract Type CollectionItemType {get;}
	}
}
