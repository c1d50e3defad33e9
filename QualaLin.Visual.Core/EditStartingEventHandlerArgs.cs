using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for an edit about to start.
	/// </summary>
	public class EditStartingEventHandlerArgs : EventArgs
	{
		#region Private fields

		private EditMode _editMode;
		private bool _cancel;
		private object _objectTag;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEditMode">Kind of edit.</param>
		/// <param name="aCancel">Set to true to cancel the edit.</param>
		/// <param name="aObjectTag">Object passed on to the editor.</param>
		public EditStartingEventHandlerArgs(EditMode aEditMode, bool aCancel, object aObjectTag)
		{
			_editMode = aEditMode;
			_cancel = aCancel;
			_objectTag = aObjectTag;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Kind of edit.
		/// </summary>
		public EditMode EditMode
		{
			get { return _editMode; }
		}

		/// <summary>
		/// Set to true to cancel the edit.
		/// </summary>
		public bool Cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}

		/// <summary>
		/// Object passed on to the editor.
		/// </summary>
		public object ObjectTag
		{
			get { return _objectTag; }
			set { _objectTag = value; }
		}

		#endregion
	}
}
