namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Kind of a global lock; stored as LockTypeId in the global lock table. A read-only lock is
	/// refused only while a read-write lock is held; a read-write lock is refused while any lock is
	/// held.
	/// </summary>
	public enum LockTypeEnum
	{
		/// <summary>Shared lock (LockTypeId 0).</summary>
		ReadOnly = 0,
		/// <summary>Exclusive lock (LockTypeId 1).</summary>
		ReadWrite = 1
	}
}
