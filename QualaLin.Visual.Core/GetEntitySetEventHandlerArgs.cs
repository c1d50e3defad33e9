using System;
using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.Visual.Core
{
	/// <summary>
	/// Event data carrying the entity set to work on.
	/// </summary>
	public class GetEntitySetEventHandlerArgs : EventArgs
	{
		#region Private fields

		private EntitySession _entitySession;
		private EntitySet _entitySet;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="aEntitySession">Session to load the set with.</param>
		public GetEntitySetEventHandlerArgs(EntitySession aEntitySession)
		{
			_entitySession = aEntitySession;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Session to load the set with.
		/// </summary>
		public EntitySession EntitySession
		{
			get { return _entitySession; }
		}

		/// <summary>
		/// The entity set.
		/// </summary>
		public EntitySet EntitySet
		{
			get { return _entitySet; }
			set { _entitySet = value; }
		}

		#endregion
	}
}
