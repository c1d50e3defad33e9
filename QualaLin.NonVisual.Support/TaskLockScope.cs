namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Lock a task holds while it runs, keyed by its LockGuid.
	/// </summary>
	public enum TaskLockScope
	{
		/// <summary>The task takes no lock.</summary>
		None,
		/// <summary>One run of the task class at a time on this workstation (LockScope.Type).</summary>
		Instance,
		/// <summary>One holder of the lock at a time on this workstation (LockScope.Machine).</summary>
		BinaryExecutable,
		/// <summary>One holder of the lock at a time across all machines (LockScope.Application).</summary>
		Application
	}
}
