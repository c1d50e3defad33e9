namespace QualaLin.NonVisual.Support
{
    /// <summary>
    /// A cell is a one-cell range; all of its behaviour comes from RangeObjectBase.
    /// </summary>
    public sealed class CellObject : RangeObjectBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aCell"></param>
        public CellObject(LateBoundObjectHierarchyMemberBase aParent, object aCell) : base(aParent, aCell) { }
    }
}
