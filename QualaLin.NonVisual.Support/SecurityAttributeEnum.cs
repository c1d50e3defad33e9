namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Permission level of a user and the level an item requires. Access is granted when the
	/// user's value is at least the required one, so the members run in ascending order of
	/// privilege; SystemAdministrator is the highest requirement.
	/// </summary>
	public enum SecurityAttributeEnum
	{
		/// <summary>The item is not secured; security providers leave such controls alone.</summary>
		DoNotUseSecurity = -1,
		/// <summary>No rights.</summary>
		None = 0,
		/// <summary>May view data.</summary>
		View,
		/// <summary>May change data.</summary>
		Edit,
		/// <summary>May perform support duties.</summary>
		AllowSupportRole,
		/// <summary>May use the system tools (logs, layouts, tasks).</summary>
		Visualizer,
		/// <summary>Power user: every secured item.</summary>
		SecuredAll,
		/// <summary>Developer: every item, with developer details shown.</summary>
		DeveloperAll,
		/// <summary>System administrator.</summary>
		SystemAdministrator
	}
}
