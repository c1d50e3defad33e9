/*
 * Event arguments carrying the single entity being persisted, fixed at construction.
 */
using System;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class EntityPersistDelegateArgs: EventArgs
	{
		private Entity _entity;

		public Entity Entity
		{
			get { return _entity; }
		}

		public EntityPersistDelegateArgs(Entity aEntity)
		{
			_entity = aEntity;
		}
	}
}
