/*
 * Wraps a column range so a single row index yields a cell wrapper, or null when the base lookup
 * finds nothing.
 */
namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Summary description for ColumnObject.
	/// </summary>
	public sealed class ColumnObject : RangeObjectBase
	{
		public ColumnObject(LateBoundObjectHierarchyMemberBase aParent, object aColumn) : base(aParent, aColumn) {}

		public CellObject this[int aRowIndex]
		{
			get
			{
				object vResult = this[aRowIndex, 0];
				return vResult == null ? null : new CellObject(this, vResult);
			}
		}
	}
}
