namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// A progress bar shown while work runs.
	/// </summary>
	public interface IProgressBar
	{
		/// <summary>
		/// Shows the bar.
		/// </summary>
		/// <param name="aIsDisableAppHost">True to disable the application while the bar shows.</param>
		/// <param name="aCaption">Caption.</param>
		/// <param name="aShowProgressBar">How the bar is shown.</param>
		/// <param name="aCanCancel">True when the user may cancel.</param>
		/// <param name="aCancelCallBack">Called when the user cancels.</param>
		void Show(bool aIsDisableAppHost, string aCaption, ShowProgressBarEnum aShowProgressBar, bool aCanCancel, ParameterlessEventHandler aCancelCallBack);

		/// <summary>
		/// Sets the percent complete.
		/// </summary>
		void Update(double aPercentComplete);

		/// <summary>
		/// Sets the status text.
		/// </summary>
		void Update(string aProgressStatus);

		/// <summary>
		/// Lets the bar advance by itself over the expected time.
		/// </summary>
		void AutoUpdate(string aProgressStatus, int aExpectedTimeToCompleteSeconds);

		/// <summary>
		/// Hides the bar.
		/// </summary>
		void Hide();
	}
}
