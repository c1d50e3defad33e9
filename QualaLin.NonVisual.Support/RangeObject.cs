using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Late-bound wrapper over a spreadsheet range; each navigation property returns a new wrapper
	/// with this range as parent.
	/// </summary>
	public sealed class RangeObject : RangeObjectBase
	{
		public RangeObject(LateBoundObjectHierarchyMemberBase aParent, object aRange) : base(aParent, aRange)
		{
		}
		
		public RangeObject EntireRow
		{
			get
			{
				return new RangeObject(this, this.InvokeGetProperty("EntireRow"));
			}
		}
		public RangeObject EntireColumn
		{
			get
			{
				return new RangeObject(this, this.InvokeGetProperty("EntireColumn"));
			}
		}
		public RangeObject Columns
		{
			get
			{
				return new RangeObject(this, this.InvokeGetProperty("Columns"));
			}
		}
		public RangeObject Rows
		{
			get
			{
				return new RangeObject(this, this.InvokeGetProperty("Rows"));
			}
		}
		
		public void CopyTo(RangeObject aCopyToRange)
		{
			// Passes the destination's raw COM object, since the COM Copy method expects a range,
			// not the wrapper.
			InvokeMethod("Copy", aCopyToRange.ComObject);
		}
		/// <summary>
		/// Converts the column index to a column coordinate
		/// for example: 0 will be converted to A, and 
		/// 32 will be converted to AG.
		/// </summary>
		/// <param name="aColumnIndex">zero based column index</param>
		/// <remarks>At index 0 converts us to A, At index 25 to Z and at index 26 to AA.</remarks>
		public static string ConvertColumnIndexToColumnAddress(int aColumnIndex)
		{
			// Negative indexes below -1 return an empty string.
			string strResult = string.Empty;

			aColumnIndex++;//Do this as we need mathes to work with 1 based values

			if (aColumnIndex > 0)
			{
				int iNumLetters = 0;
				int iMinLettersNumber = 0;
				do
				{
					// Example for index 27: value 28; first pass gives letter index 1, "B"; the
					// threshold becomes 26, so a second pass gives (28-26-1)/26 = 0, "A",
					// producing "AB".
					int iLettersPart1 = (aColumnIndex - iMinLettersNumber - 1) / (int)(Math.Pow(26, iNumLetters));
					int iLettersPart2 = iLettersPart1 - (iLettersPart1 / 26) * 26;

					strResult = Convert.ToChar(65 + iLettersPart2) + strResult;

					iNumLetters++;

					iMinLettersNumber = 0;
					// Threshold after n letters is 26 + 26^2 + ... + 26^n, the last column number
					// that fits in n letters: 26, 702, 18278.
					for (int i = 0; i < iNumLetters; i++)
						iMinLettersNumber = (iMinLettersNumber + 1) * 26;
				}
				while (aColumnIndex > iMinLettersNumber);
			}

			return strResult;
		}

		/// <summary>
		/// Converts a zero based aRowIndex to a 1 based row address.
		/// </summary>
		public static string ConvertRowIndexToRowAddress(int aRowIndex)
		{
			// Index 0 becomes "1".
			return Convert.ToString(aRowIndex + 1);	
		}
		/// <summary>
		/// Converts a zero based Row index and column index combination to 
		/// a cell reference such as A1 or BO143.
		/// </summary>
		public static string ConvertRowAndColumnIndexToCellAddress(int aRowIndex, int aColumnIndex)
		{
			return string.Format
			(
				"{0}{1}", 
				RangeObject.ConvertColumnIndexToColumnAddress(aColumnIndex), 
				RangeObject.ConvertRowIndexToRowAddress(aRowIndex)
			);
		}
    }
}
