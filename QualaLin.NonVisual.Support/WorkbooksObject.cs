namespace QualaLin.NonVisual.Support
{
	/// <summary>
	///	Manages the Workbooks collection object of a Microsoft Excel Application
	/// COM object
	/// </summary>
	public sealed class WorkbooksObject : LateBoundObjectHierarchyMemberBase
	{
		/// <summary>
		/// Constructs this wrapper object.
		/// </summary>
		/// <param name="aParent">Parent wrapper object in the hierarchy of
		/// Microsoft Excel Application object</param>
		/// <param name="aWorkbooks">current wrapped COM object</param>
		public WorkbooksObject(LateBoundObjectHierarchyMemberBase aParent, object aWorkbooks) 
			: base(aParent, aWorkbooks)
		{
		}

		/// <summary>
		/// Opens a workbook with the specified file name
		/// </summary>
		/// <param name="aFileName">name of file to open</param>
		/// <returns>a wrapped WorkbookObject</returns>
		public WorkbookObject Open(string aFileName)
		{
			// The returned COM workbook is wrapped with this collection as its parent in the
			// hierarchy.
			return new WorkbookObject(this, InvokeMethod("Open", aFileName));
		}

		/// <summary>
		/// Closes all of the opened workbooks
		/// </summary>
		public void Close()
		{
			// Excel closes the workbooks first; DoClose then runs the wrapper's own cleanup.
			InvokeMethod("Close");
			DoClose();
		}
	}
}
