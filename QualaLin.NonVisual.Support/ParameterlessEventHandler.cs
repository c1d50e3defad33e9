namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Callback without parameters.
	/// </summary>
	public delegate void ParameterlessEventHandler();
}
