/*
 * Event delegate and arguments for an entity copy, carrying the source and destination entities as
 * read-only references fixed at construction.
 */
using System;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public delegate void CopyEntityEventHandler(object aSender, CopyEntityEventHandlerArgs aCopyEntityEventHandlerArgs);

	public class CopyEntityEventHandlerArgs: EventArgs
	{
		private Entity _sourceEntity;
		private Entity _destinationEntity;

		public CopyEntityEventHandlerArgs(Entity aSourceEntity, Entity aDestinationEntity)
		{
			_sourceEntity = aSourceEntity;
			_destinationEntity = aDestinationEntity;
		}

		public Entity SourceEntity
		{
			get { return _sourceEntity; }
		}

		public Entity DestinationEntity
		{
			get { return _destinationEntity; }
		}
	}
}
