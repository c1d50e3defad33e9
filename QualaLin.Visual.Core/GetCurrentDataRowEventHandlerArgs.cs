using System;
using System.Data;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data carrying the current row of a host list control.
	/// </summary>
	public class GetCurrentDataRowEventHandlerArgs : EventArgs
	{
		#region Private fields

		private DataRow _dataRow;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public GetCurrentDataRowEventHandlerArgs()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The current row.
		/// </summary>
		public DataRow DataRow
		{
			get { return _dataRow; }
			set { _dataRow = value; }
		}

		#endregion
	}
}
