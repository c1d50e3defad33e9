using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Late-bound wrapper over one spreadsheet workbook COM object; each member forwards by name to
	/// the COM object.
	/// </summary>
	public sealed class WorkbookObject : LateBoundObjectHierarchyMemberBase
	{
		public WorkbookObject(LateBoundObjectHierarchyMemberBase aParent, object aWorkbook) : base(aParent, aWorkbook)
		{
		}

		protected override void FreeUnmanagedResources()
		{
			base.FreeUnmanagedResources();
		}

		public string Name
		{
			get
			{
				return InvokeGetProperty("Name").ToString();
			}
		}
		public string FullName
		{
			get
			{
				return InvokeGetProperty("FullName").ToString();
			}
		}
		public string Path
		{
			get
			{
				return InvokeGetProperty("Path").ToString();
			}
		}
		public bool PrecisionAsDisplayed
		{
			get
			{
				return Convert.ToBoolean(InvokeGetProperty("PrecisionAsDisplayed"));
			}
		}
		public bool ReadOnly
		{
			get
			{
				return Convert.ToBoolean(InvokeGetProperty("ReadOnly"));
			}
		}
		public string Password
		{
			get
			{ 
				return InvokeGetProperty("Password").ToString();
			}
			set 
			{
				InvokeSetProperty("Password", value);
			}
		}
		public bool Saved
		{
			get
			{
				return Convert.ToBoolean(InvokeGetProperty("Saved"));
			}
			set
			{
				InvokeSetProperty("Saved", value);
			}
		}
		/// <summary>
		/// Access collection of workbook names.
		/// </summary>
		public NamesObject Names
		{
			get
			{
				// Names and Sheets wrappers are created once and cached, so repeated access
				// returns the same wrapper.
				if (_names == null) return _names = new NamesObject(this, InvokeGetProperty("Names"));
				return _names;
			}
		}
		/// <summary>
		/// Access worksheet collection for this workbook. Is a late bound 
		/// COM object.
		/// </summary>
		public SheetsObject Sheets
		{
			get
			{
				if (_sheets == null) return _sheets = new SheetsObject(this, InvokeGetProperty("Sheets"));
				return _sheets;
			}
		}
		
		public void Activate()
		{
			InvokeMethod("Activate");
		}

		public void Save()
		{
			InvokeMethod("Save");
		}
		public void Close()
		{
			// The COM Close runs first; DoClose then handles the wrapper side.
			InvokeMethod("Close");
			DoClose();
		}
		public void Protect()
		{
			InvokeMethod("Protect");
		}
		public void Unprotect()
		{
			InvokeMethod("Unprotect");
		}
		public void Protect(string aPassword)
		{
			InvokeMethod("Protect", aPassword);
		}
		public void Unprotect(string aPassword)
		{
			InvokeMethod("Unprotect", aPassword);
		}
		public void SaveAs(string aFileName)
		{
			InvokeMethod("SaveAs", aFileName);
		}
		public void SaveCopyAs(string aFileName)
		{
			InvokeMethod("SaveCopyAs", aFileName);
		}
		/// <summary>
		/// Creates a workbook scoped named range here.
		/// </summary>
		/// <param name="aStartRow">Zero based row index</param>
		/// <param name="aEndRow">Zero based row index</param>
		/// <param name="aStartColumn">Zero based column index</param>
		/// <param name="aEndColumn">Zero based column index</param>
		public void CreateWorksheetNamedRange(WorksheetObject aWorksheet, string aName, int aStartRow, int aEndRow, int aStartColumn, int aEndColumn)
		{
			// Builds an absolute reference such as "='Sheet1'!$A$1:$C$10" from zero based rows 0 to
			// 9 and columns 0 to 2. The sheet name is quoted, so names with spaces or punctuation
			// form a valid reference.
			string cellReferenceFormat = "='{0}'!${1}${2}:${3}${4}";
			string referenceToRange = string.Format
			(
				cellReferenceFormat, 
				aWorksheet.Name.Replace("'", "''"),
				RangeObject.ConvertColumnIndexToColumnAddress(aStartColumn), 
				RangeObject.ConvertRowIndexToRowAddress(aStartRow),
				RangeObject.ConvertColumnIndexToColumnAddress(aEndColumn), 
				RangeObject.ConvertRowIndexToRowAddress(aEndRow) 
			);
			
			this.Names.Add(aName, referenceToRange);
		}
		
		private SheetsObject _sheets;
		private NamesObject _names;
	}
}
