using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for a request to close the application.
	/// </summary>
	public class ApplicationCloseRequestEventHandlerArgs : EventArgs
	{
		#region Private fields

		private bool _isForcedShutdown;
		private int _exitCode;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aIsForcedShutdown">True when the application closes without asking the plugins.</param>
		/// <param name="aExitCode">Exit code to close with.</param>
		public ApplicationCloseRequestEventHandlerArgs(bool aIsForcedShutdown, int aExitCode)
		{
			_isForcedShutdown = aIsForcedShutdown;
			_exitCode = aExitCode;
		}

		#endregion

		#region Properties

		/// <summary>
		/// True when the application closes without asking the plugins.
		/// </summary>
		public bool IsForcedShutdown
		{
			get { return _isForcedShutdown; }
		}

		/// <summary>
		/// Exit code to close with.
		/// </summary>
		public int ExitCode
		{
			get { return _exitCode; }
		}

		#endregion
	}
}
