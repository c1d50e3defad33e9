using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data naming the row a host list control should move to.
	/// </summary>
	public class SetCurrentDataRowEventHandlerArgs : EventArgs
	{
		#region Private fields

		private string _fieldName;
		private int _fieldValue;
		private EditMode _editMode;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aFieldName">Field to search.</param>
		/// <param name="aFieldValue">Value of the field in the row to move to.</param>
		/// <param name="aEditMode">Kind of edit that led to the move.</param>
		public SetCurrentDataRowEventHandlerArgs(string aFieldName, int aFieldValue, EditMode aEditMode)
		{
			_fieldName = aFieldName;
			_fieldValue = aFieldValue;
			_editMode = aEditMode;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Field to search.
		/// </summary>
		public string FieldName
		{
			get { return _fieldName; }
		}

		/// <summary>
		/// Value of the field in the row to move to.
		/// </summary>
		public int FieldValue
		{
			get { return _fieldValue; }
		}

		/// <summary>
		/// Kind of edit that led to the move.
		/// </summary>
		public EditMode EditMode
		{
			get { return _editMode; }
		}

		#endregion
	}
}
