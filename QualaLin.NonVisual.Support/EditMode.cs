namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Kind of modification made to an entity.
	/// </summary>
	public enum EditMode
	{
		/// <summary>A new entity is added.</summary>
		AddNew,
		/// <summary>The current entity is edited.</summary>
		Edit,
		/// <summary>A copy of the current entity is added.</summary>
		Copy,
		/// <summary>The selected entities are removed.</summary>
		Remove
	}
}
