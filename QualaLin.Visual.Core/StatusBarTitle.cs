namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Status bar caption a title update is meant for.
	/// </summary>
	public enum StatusBarTitle
	{
		/// <summary>Left caption.</summary>
		Left,
		/// <summary>Middle caption.</summary>
		Middle,
		/// <summary>Right caption.</summary>
		Right
	}
}
