namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Handles the start of an edit; the handler may cancel it or pass an object tag to the editor.
	/// </summary>
	public delegate void EditStartingEventHandler(object aSender, EditStartingEventHandlerArgs aEventArgs);
}
