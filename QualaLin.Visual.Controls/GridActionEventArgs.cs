/*
 * Carries a grid action type with a settable enabled flag, so a handler can read GridAction and
 * set IsEnabled to report whether that action should be enabled.
 */
using System;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Summary description for GridActionEventArgs.
	/// </summary>
	public class GridActionEventArgs: EventArgs
	{
		private GridActionEnum _gridaction;
		private bool _isEnabled;

		public GridActionEventArgs(GridActionEnum aGridAction, bool aIsEnabled)
		{
			_gridaction = aGridAction;
			_isEnabled = aIsEnabled;
		}

		public GridActionEnum GridAction
		{
			get { return _gridaction; }
		}
		public bool IsEnabled
		{
			set { _isEnabled = value; }
			get { return _isEnabled; }
		}
	}
}
