namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Lets an application convert a column value read by TextParserDataReader; set IsHandled and
	/// TargetValue on the arguments to supply the converted value.
	/// </summary>
	public delegate void ConvertColumnMetaDataValueEventHandler(object aSender, ConvertColumnMetaDataValueEventHandlerArgs aEventArgs);
}
