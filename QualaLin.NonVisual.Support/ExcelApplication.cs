/*
 * Wraps a late-bound Excel.Application COM instance so callers can reach workbooks, names, ranges
 * and a few application flags through typed members, each forwarding to the base class's
 * InvokeGetProperty, InvokeSetProperty and InvokeMethod helpers. Releasing the wrapper quits Excel
 * first.
 */
using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Summary description for ExcelApplication
	/// http://office.microsoft.com/en-us/assistance/HP011225711033.aspx
	/// </summary>
	public sealed class ExcelApplication : LateBoundObjectHierarchyMemberBase
	{
	
		public ExcelApplication() : base(null) {}

		#region Overriden methods
		protected override string ProgramId {get {return "Excel.Application";}}
		/// <summary>
		/// Quit runs only while a COM object is still held, and it must run before base release,
		/// which clears that object.
		/// </summary>
		protected override void FreeUnmanagedResources()
		{
			if (this._comObject != null) { Quit(); }
			base.FreeUnmanagedResources();
		}
		#endregion

		#region Corresponding properties
		private WorkbooksObject _workbooks;
		public WorkbooksObject Workbooks
		{
			// Created on first access and cached, so repeated reads share one wrapper; Names below
			// follows the same rule.
			get {return _workbooks == null ? _workbooks = new WorkbooksObject(this, InvokeGetProperty("Workbooks")) : _workbooks;}
		}

		private NamesObject _names;
		public NamesObject Names
		{
			get {return _names == null ? _names = new NamesObject(this, InvokeGetProperty("Names")) : _names;}
		}

		public bool DisplayAlerts
		{
			get {return Convert.ToBoolean(InvokeGetProperty("DisplayAlerts"));}
			set {InvokeSetProperty("DisplayAlerts", value);}
		}
		public bool ScreenUpdating
		{
			get {return Convert.ToBoolean(InvokeGetProperty("ScreenUpdating"));}
			set {InvokeSetProperty("ScreenUpdating", value);}
		}
		public bool Visible
		{
			get {return Convert.ToBoolean(InvokeGetProperty("Visible"));}
			set {InvokeSetProperty("Visible", value);}
		}

		public RangeObject GetRange(string aRangeSpecification)
		{
			// Unlike Workbooks and Names, each call builds a new wrapper for the given range text,
			// for example "A1:B2".
			return new RangeObject(this, InvokeGetProperty("Range", aRangeSpecification));
		}
	#endregion

		#region Corresponding methods
		public void Calculate()
		{
			InvokeMethod("Calculate");
		}
		public void Quit()
		{
			InvokeMethod("Quit");
		}
		#endregion
	}

}
