using System;
using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for an edit that has finished.
	/// </summary>
	public class EditFinishedEventHandlerArgs : EventArgs
	{
		#region Private fields

		private EditMode _editMode;
		private Entity _entity;
		private bool _isEditCancelled;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEditMode">Kind of edit.</param>
		/// <param name="aEntity">Entity that was edited.</param>
		/// <param name="aIsEditCancelled">True when the edit was cancelled.</param>
		public EditFinishedEventHandlerArgs(EditMode aEditMode, Entity aEntity, bool aIsEditCancelled)
		{
			_editMode = aEditMode;
			_entity = aEntity;
			_isEditCancelled = aIsEditCancelled;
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
		/// Entity that was edited.
		/// </summary>
		public Entity Entity
		{
			get { return _entity; }
		}

		/// <summary>
		/// True when the edit was cancelled.
		/// </summary>
		public bool IsEditCancelled
		{
			get { return _isEditCancelled; }
		}

		#endregion
	}
}
