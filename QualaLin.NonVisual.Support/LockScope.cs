namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Reach of a global lock. A Global or Application lock is held against every machine; the
	/// others are held against lock records of this workstation only.
	/// </summary>
	public enum LockScope
	{
		/// <summary>The default scope of GlobalLockSqlServerBase.</summary>
		Global,
		/// <summary>This workstation.</summary>
		Machine,
		/// <summary>Every machine running the application.</summary>
		Application,
		/// <summary>One type (e.g. one task class) on this workstation.</summary>
		Type
	}
}
