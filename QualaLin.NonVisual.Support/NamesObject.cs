/*
 * Wraps a COM Names collection whose items come back as NameObject, adding lookup by name and an
 * Add call that forwards a name and its reference text.
 */
using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Represents underlying COM .NET Names object.  
	/// </summary>
	public sealed class NamesObject : LateBoundEnumerableObjectBase
	{
		public NamesObject(LateBoundObjectHierarchyMemberBase aParent, object aNames) : base(aParent, aNames){}

		public override Type CollectionItemType
		{
			get { return typeof(NameObject); }
		}

		public new NameObject this[int aIndex]
		{
			get
			{
				// The index goes to InvokeMethod as given, without the base indexer's one-based
				// shift, and any exception yields null instead.
				try
				{
					return new NameObject(this, this.InvokeMethod(this.ItemPropertyName, aIndex));
				}
				catch
				{
					return null;
				}
			}
		}

		public NameObject this[string aName]
		{
			get
			{
				try
				{
					return new NameObject(this, this.InvokeMethod(this.ItemPropertyName, aName));
				}
				catch
				{
					return null;
				}
			}
		}

		public void Add(string aName, string aRefersTo)
		{
			InvokeMethod("Add", aName, aRefersTo);
		}
	}
}
