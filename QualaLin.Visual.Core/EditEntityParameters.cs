using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Run-time parameters the business object integrator passes to an entity editor plugin item.
	/// </summary>
	public class EditEntityParameters
	{
		#region Private fields

		private BusinessObjectIntegrator _businessObjectIntegrator;
		private EditMode _editMode;
		private object _objectTag;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aBusinessObjectIntegrator">Integrator holding the entity to edit.</param>
		/// <param name="aEditMode">Kind of edit.</param>
		/// <param name="aObjectTag">Object set by the EditStarting handler.</param>
		public EditEntityParameters(BusinessObjectIntegrator aBusinessObjectIntegrator, EditMode aEditMode, object aObjectTag)
		{
			_businessObjectIntegrator = aBusinessObjectIntegrator;
			_editMode = aEditMode;
			_objectTag = aObjectTag;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Integrator holding the entity to edit.
		/// </summary>
		public BusinessObjectIntegrator BusinessObjectIntegrator
		{
			get { return _businessObjectIntegrator; }
		}

		/// <summary>
		/// Kind of edit.
		/// </summary>
		public EditMode EditMode
		{
			get { return _editMode; }
		}

		/// <summary>
		/// Object set by the EditStarting handler.
		/// </summary>
		public object ObjectTag
		{
			get { return _objectTag; }
		}

		#endregion
	}
}
