/*
 * Wraps a late-bound worksheet, forwarding each property read, property write and method call by
 * name through the base class invoke helpers. On every access, ranges come back wrapped in a new
 * RangeObject parented to this worksheet. The Names wrapper is created on first use and then
 * reused.
 */
using System;
using System.Data.Common;
using System.Data.SqlServerCe;
using System.Runtime.CompilerServices;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Support
{
	public sealed class WorksheetObject : LateBoundObjectHierarchyMemberBase
	{
		private NamesObject _names;

		public WorksheetObject(LateBoundObjectHierarchyMemberBase aParent, object aWorksheet) : base(aParent, aWorksheet)
		{
		}
		
		public string Name 
		{ 
			get	{ return InvokeGetProperty("Name").ToString(); } 
			set { InvokeSetProperty("Name", value); }
		}
		public bool Visible 
		{ 
			get { return Convert.ToBoolean(InvokeGetProperty("Visible")); } 
			set { InvokeSetProperty("Visible", value); }
		}
		/// <summary>
		/// Passes 1, 1 as arguments to the Cells property rather than reading it without arguments.
		/// </summary>
		public RangeObject Cells { get { return new RangeObject(this, InvokeGetProperty("Cells", 1, 1)); } }
		public RangeObject Columns { get { return new RangeObject(this, InvokeGetProperty("Columns")); } }
		public RangeObject Rows { get { return new RangeObject(this, InvokeGetProperty("Rows")); } }
		public NamesObject Names { get { return _names == null ? _names = new NamesObject(this, InvokeGetProperty("Names")) : _names; } }
				
		public void Activate() { InvokeMethod("Activate"); }
		public void Calculate() { InvokeMethod("Calculate"); }
		public RangeObject GetRange(string aRangeSpecification) { return new RangeObject(this, InvokeGetProperty("Range", aRangeSpecification)); }
	}
}
