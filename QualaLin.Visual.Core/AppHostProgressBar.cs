using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// A host progress bar as plugins see it. Each call raises an event the host application
	/// handles by showing, updating or hiding its progress bar.
	/// </summary>
	public class AppHostProgressBar : IProgressBar, IDisposable
	{
		#region Events

		/// <summary>
		/// Occurs when the bar is to be shown.
		/// </summary>
		public event ShowProgressBarEventHandler Showing;

		/// <summary>
		/// Occurs when the bar's percentage or status text changes.
		/// </summary>
		public event UpdateProgressBarEventHandler Updating;

		/// <summary>
		/// Occurs when the bar is to advance by itself over an expected time.
		/// </summary>
		public event AutoUpdateProgressBarEventHandler AutoUpdating;

		/// <summary>
		/// Occurs when the bar is to be hidden.
		/// </summary>
		public event EventHandler Hiding;

		#endregion

		#region Methods

		/// <summary>
		/// Shows the bar.
		/// </summary>
		/// <param name="aIsDisableAppHost">True to disable the host while the bar shows.</param>
		/// <param name="aCaption">Caption.</param>
		/// <param name="aShowProgressBar">How the bar is shown.</param>
		/// <param name="aCanCancel">True when the user may cancel.</param>
		/// <param name="aCancelCallBack">Called when the user cancels.</param>
		public void Show(bool aIsDisableAppHost, string aCaption, ShowProgressBarEnum aShowProgressBar, bool aCanCancel, ParameterlessEventHandler aCancelCallBack)
		{
			if (Showing != null)
				Showing(this, new ShowProgressBarEventHandlerArgs(aIsDisableAppHost, aCaption, aShowProgressBar, aCanCancel, aCancelCallBack));
		}

		/// <summary>
		/// Sets the percent complete.
		/// </summary>
		public void Update(double aPercentComplete)
		{
			if (Updating != null)
				Updating(this, new UpdateProgressBarEventHandlerArgs(aPercentComplete));
		}

		/// <summary>
		/// Sets the status text.
		/// </summary>
		public void Update(string aProgressStatus)
		{
			if (Updating != null)
				Updating(this, new UpdateProgressBarEventHandlerArgs(aProgressStatus));
		}

		/// <summary>
		/// Lets the bar advance by itself from 0 to 100 percent over the expected time.
		/// </summary>
		/// <param name="aProgressStatus">Status text, or null to keep the current one.</param>
		/// <param name="aExpectedTimeToCompleteSeconds">Expected time to complete, in seconds.</param>
		public void AutoUpdate(string aProgressStatus, int aExpectedTimeToCompleteSeconds)
		{
			if (AutoUpdating != null)
				AutoUpdating(this, new AutoUpdateProgressBarEventHandlerArgs(aProgressStatus, aExpectedTimeToCompleteSeconds, 0, 100));
		}

		/// <summary>
		/// Hides the bar.
		/// </summary>
		public void Hide()
		{
			if (Hiding != null)
				Hiding(this, EventArgs.Empty);
		}

		/// <summary>
		/// Drops the subscribers.
		/// </summary>
		public void Dispose()
		{
			Showing = null;
			Updating = null;
			AutoUpdating = null;
			Hiding = null;
		}

		#endregion
	}
}
