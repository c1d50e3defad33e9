namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Event handler that receives only its sender.
	/// </summary>
	public delegate void NoEventArgsEventHandler(object aSender);
}
