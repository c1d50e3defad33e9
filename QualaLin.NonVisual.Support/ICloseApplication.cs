namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Closes the GUI application; registered with AppController.RegisterCloseApplicationInterface.
	/// </summary>
	public interface ICloseApplication
	{
		/// <summary>
		/// Closes the application.
		/// </summary>
		/// <param name="aIsForcedShutdown">True closes without asking CanCloseApplication.</param>
		/// <param name="aExitCode">Process exit code: 0 success, -1 error.</param>
		void CloseApplication(bool aIsForcedShutdown, int aExitCode);

		/// <summary>Whether the application may be closed now.</summary>
		bool CanCloseApplication { get; set; }
	}
}
