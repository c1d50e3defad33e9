using System;
using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data carrying the entity set to bind to.
	/// </summary>
	public class BindWithEntitySetEventHandlerArgs : EventArgs
	{
		#region Private fields

		private EntitySet _entitySet;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEntitySet">The entity set.</param>
		public BindWithEntitySetEventHandlerArgs(EntitySet aEntitySet)
		{
			_entitySet = aEntitySet;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The entity set.
		/// </summary>
		public EntitySet EntitySet
		{
			get { return _entitySet; }
		}

		#endregion
	}
}
