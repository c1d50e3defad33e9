namespace QualaLin.Visual.Core
{
	/// <summary>
	/// What the business object integrator reloads before a modification or after a save.
	/// </summary>
	public enum RefreshActionEnum
	{
		/// <summary>Nothing is reloaded.</summary>
		None,
		/// <summary>The current entity is reloaded.</summary>
		RefreshEntity,
		/// <summary>The whole entity set is reloaded and rebound.</summary>
		RefreshEntitySet
	}
}
