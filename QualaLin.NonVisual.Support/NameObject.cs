/*
 * Wraps a late-bound Name object, turning each property get and set into a call by name through
 * the base class and converting the returned object to the declared type.
 */
using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Late bound wrapper around a Name object of the automation object model.
	/// </summary>
	public sealed class NameObject : LateBoundObjectHierarchyMemberBase
	{
		public NameObject(LateBoundObjectHierarchyMemberBase aParent, object aName) : base(aParent, aName) {}

		#region Properties
		public string Category
		{
			set { InvokeSetProperty("Category", value); }
			// A null value from the wrapped object makes this getter throw, as the other string
			// getters do.
			get { return InvokeGetProperty("Category").ToString(); }
		}


		public string CategoryLocal
		{
			set { InvokeSetProperty("CategoryLocal", value); }
			get { return InvokeGetProperty("CategoryLocal").ToString(); }
		}


		public int Creator
		{
			set { InvokeSetProperty("Creator", value); }
			get { return Convert.ToInt32(InvokeGetProperty("Creator")); }
		}


		public long Index
		{
			set { InvokeSetProperty("Index", value); }
			get { return Convert.ToInt64(InvokeGetProperty("Index")); }
		}


		public string Name
		{
			set { InvokeSetProperty("Name", value); }
			get { return InvokeGetProperty("Name").ToString(); }
		}


		public string RefersTo
		{
			set { InvokeSetProperty("RefersTo", value); }
			get { return InvokeGetProperty("RefersTo").ToString(); }
		}


		public RangeObject RefersToRange
		{
			// Each read builds a new RangeObject with this object as its parent.
			get { return new RangeObject(this, InvokeGetProperty("RefersToRange")); }
		}


		public object Value
		{
			set { InvokeSetProperty("Value", value); }
			get { return InvokeGetProperty("Value"); }
		}


		public bool Visible
		{
			set { InvokeSetProperty("Visible", value); }
			get { return Convert.ToBoolean(InvokeGetProperty("Visible")); }
		}


		public Array DataArray
		{
			get 
			{
				// Takes the Value of the item at 0, 0 of the referred range and returns it only
				// when it is an array; a single number, for example, yields null.
				object o = RefersToRange[0, 0].Value;
				return o as Array;
			}
		}
		#endregion

		#region Methods
		public void Delete()
		{
			InvokeMethod("Delete");
		}
		#endregion
	}
}
