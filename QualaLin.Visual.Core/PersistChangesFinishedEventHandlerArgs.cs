using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for the end of a save.
	/// </summary>
	public class PersistChangesFinishedEventHandlerArgs : EventArgs
	{
		#region Private fields

		private bool _isPersistChangesFailed;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aIsPersistChangesFailed">True when the save left errors.</param>
		public PersistChangesFinishedEventHandlerArgs(bool aIsPersistChangesFailed)
		{
			_isPersistChangesFailed = aIsPersistChangesFailed;
		}

		#endregion

		#region Properties

		/// <summary>
		/// True when the save left errors.
		/// </summary>
		public bool IsPersistChangesFailed
		{
			get { return _isPersistChangesFailed; }
		}

		#endregion
	}
}
