using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for a progress bar that advances by itself from a start to a finish percentage
	/// over an expected time.
	/// </summary>
	public class AutoUpdateProgressBarEventHandlerArgs : EventArgs
	{
		#region Private fields

		private string _progressStatus;
		private int _expectedTimeToCompleteSeconds;
		private double _progressBarStartPercent;
		private double _progressBarFinishPercent;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aProgressStatus">Status text, or null to keep the current one.</param>
		/// <param name="aExpectedTimeToCompleteSeconds">Expected time to complete, in seconds.</param>
		/// <param name="aProgressBarStartPercent">Percentage to start from.</param>
		/// <param name="aProgressBarFinishPercent">Percentage to finish at.</param>
		public AutoUpdateProgressBarEventHandlerArgs(string aProgressStatus, int aExpectedTimeToCompleteSeconds, double aProgressBarStartPercent, double aProgressBarFinishPercent)
		{
			_progressStatus = aProgressStatus;
			_expectedTimeToCompleteSeconds = aExpectedTimeToCompleteSeconds;
			_progressBarStartPercent = aProgressBarStartPercent;
			_progressBarFinishPercent = aProgressBarFinishPercent;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Status text, or null to keep the current one.
		/// </summary>
		public string ProgressStatus
		{
			get { return _progressStatus; }
		}

		/// <summary>
		/// Expected time to complete, in seconds.
		/// </summary>
		public int ExpectedTimeToCompleteSeconds
		{
			get { return _expectedTimeToCompleteSeconds; }
		}

		/// <summary>
		/// Percentage to start from.
		/// </summary>
		public double ProgressBarStartPercent
		{
			get { return _progressBarStartPercent; }
		}

		/// <summary>
		/// Percentage to finish at.
		/// </summary>
		public double ProgressBarFinishPercent
		{
			get { return _progressBarFinishPercent; }
		}

		#endregion
	}
}
