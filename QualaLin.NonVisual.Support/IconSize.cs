namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Size of a shell icon read by FileIconReader.
	/// </summary>
	public enum IconSize
	{
		/// <summary>Large (32x32) icon.</summary>
		Large,
		/// <summary>Small (16x16) icon.</summary>
		Small
	}
}
