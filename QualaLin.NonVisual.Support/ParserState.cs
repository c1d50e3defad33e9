namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Progress of a TextParserBase through its input.
	/// </summary>
	public enum ParserState
	{
		/// <summary>No input has been opened.</summary>
		NotInitialized,
		/// <summary>Input is open and records are being read.</summary>
		Parsing,
		/// <summary>All records have been read or the parser was closed.</summary>
		Finished
	}
}
