using System;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for the selection or deselection of a plugin item.
	/// </summary>
	public class SelectionChangingEventHandlerArgs : EventArgs
	{
		#region Private fields

		private bool _isSelected;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aIsSelected">True when the item is being selected.</param>
		public SelectionChangingEventHandlerArgs(bool aIsSelected)
		{
			_isSelected = aIsSelected;
		}

		#endregion

		#region Properties

		/// <summary>
		/// True when the item is being selected.
		/// </summary>
		public bool IsSelected
		{
			get { return _isSelected; }
		}

		#endregion
	}
}
