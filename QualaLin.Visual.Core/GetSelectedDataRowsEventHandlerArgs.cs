using System;
using System.Data;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data carrying the selected rows of a host list control.
	/// </summary>
	public class GetSelectedDataRowsEventHandlerArgs : EventArgs
	{
		#region Private fields

		private DataRow[] _dataRows;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public GetSelectedDataRowsEventHandlerArgs()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The selected rows.
		/// </summary>
		public DataRow[] DataRows
		{
			get { return _dataRows; }
			set { _dataRows = value; }
		}

		#endregion
	}
}
