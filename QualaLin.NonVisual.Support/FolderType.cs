namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Folder icon variant read by FileIconReader.GetFolderIcon.
	/// </summary>
	public enum FolderType
	{
		/// <summary>Closed folder.</summary>
		Closed,
		/// <summary>Open folder.</summary>
		Open
	}
}
