using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	///	Manages the Worksheets collection object of a Microsoft Excel Application
	/// COM object
	/// </summary>
	public sealed class SheetsObject : LateBoundEnumerableObjectBase
	{
		/// <summary>
		/// Constructs this wrapper object
		/// </summary>
		/// <param name="aParent">parent wrapper object in the hierarchy</param>
		/// <param name="aSheets">associated COM object</param>
		public SheetsObject(LateBoundObjectHierarchyMemberBase aParent, object aSheets)
			:base(aParent, aSheets)
		{
		}

		/// <summary>
		///	Identifies the CLR type of the Items collection of the associated COM
		/// object.
		/// </summary>
		public override Type CollectionItemType
		{
			get { return typeof (WorksheetObject); }
		}

		/// <summary>
		/// Microsoft Excel Indexes are 1 based
		/// </summary>
		protected override bool IsOneBasedIndex
		{
			// When this is true, the base indexer treats the index as Excel's 1-based position, so
			// index 1 is the first sheet.
			get { return true; }
		}

		/// <summary>
		/// Retrieves an object in the collection based on the specified index.
		/// </summary>
		/// <param name="aIndex"></param>
		/// <returns></returns>
		public WorksheetObject this[int aIndex]
		{
			get { return (WorksheetObject)base[aIndex]; }
		}

		/// <summary>
		/// Retrieves a Worksheet based on the specified name of the worksheet.  If
		/// a worksheet with the specified name is not found, returns null.
		/// </summary>
		/// <param name="aWorksheetName"></param>
		/// <returns></returns>
		public WorksheetObject this [string aWorksheetName]
		{
			get
			{
				// NOTE: The following best be placed in a try catch block since 
				// there can potentially be a different number of form items between
				// what the SampleSummarySheetsObject Collection has and what the form
				// may have.  In that case, the form objects that do not have 
				// corresponding spreadsheet ranges should always be null
				try
				{
					// The Excel call throws when no sheet has this name, so the exception is
					// turned into a null result. Any other failure also returns null.
					return new WorksheetObject(this, InvokeGetProperty(ItemPropertyName, aWorksheetName));
				}
				catch
				{
					return null;
				}
			}
		}
	}
}
