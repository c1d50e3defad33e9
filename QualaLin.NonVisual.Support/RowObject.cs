/*
 * Wraps one late-bound row; its indexer reads row offset 0 at the given column and returns null
 * when there is no cell.
 */
namespace QualaLin.NonVisual.Support
{
	public sealed class RowObject : RangeObjectBase
	{
		public RowObject(LateBoundObjectHierarchyMemberBase aParent, object aRow) : base(aParent, aRow)
		{
		}

		public CellObject this[int aColumnIndex]
		{
			get
			{
				object cell = this[0, aColumnIndex];

				return cell == null ? null : new CellObject(this, cell);
			}
		}
	}
}
