using System;
using QualaLin.NonVisual.Support;
using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data for an edit that has started.
	/// </summary>
	public class EditStartedEventHandlerArgs : EventArgs
	{
		#region Private fields

		private EditMode _editMode;
		private Entity _currentEntity;
		private Entity _copyFromEntity;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEditMode">Kind of edit.</param>
		/// <param name="aCurrentEntity">Entity being edited.</param>
		/// <param name="aCopyFromEntity">Entity copied from, for a copy; otherwise null.</param>
		public EditStartedEventHandlerArgs(EditMode aEditMode, Entity aCurrentEntity, Entity aCopyFromEntity)
		{
			_editMode = aEditMode;
			_currentEntity = aCurrentEntity;
			_copyFromEntity = aCopyFromEntity;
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
		/// Entity being edited.
		/// </summary>
		public Entity CurrentEntity
		{
			get { return _currentEntity; }
		}

		/// <summary>
		/// Entity copied from, for a copy; otherwise null.
		/// </summary>
		public Entity CopyFromEntity
		{
			get { return _copyFromEntity; }
		}

		#endregion
	}
}
