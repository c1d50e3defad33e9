namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Receives the progress a task reports, in percent.
	/// </summary>
	public delegate void TaskProgressDelegate(double aProgressPercent);
}
