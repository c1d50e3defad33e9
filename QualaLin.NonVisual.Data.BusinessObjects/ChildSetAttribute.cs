/*
 * Property attribute declaring how a child set reacts when its parent row is saved as deleted or
 * as modified. The default pairing is DeleteChildren with UpdateAllChildForeignKeys. The
 * two-argument constructor checks the pairing it is given and throws on any unsupported one.
 */
using System;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	[AttributeUsage(AttributeTargets.Property)]
	public class ChildSetAttribute: Attribute
	{
		public PersistDeletedParentEnum OnPersistDeletedParent
		{
			get { return _onPersistDeletedParent; }
			set { _onPersistDeletedParent = value; }
		}
		private PersistDeletedParentEnum _onPersistDeletedParent = PersistDeletedParentEnum.DeleteChildren;

		public PersistModifiedParentEnum OnPersistModifiedParent
		{
			get { return _onPersistModifiedParent; }
			set { _onPersistModifiedParent = value; }
		}
		private PersistModifiedParentEnum _onPersistModifiedParent = PersistModifiedParentEnum.UpdateAllChildForeignKeys;

		/// <summary>
		/// No check runs here or in the property setters, and the defaults form an accepted
		/// pairing.
		/// </summary>
		public ChildSetAttribute()
		{}

		public ChildSetAttribute
		(
			PersistDeletedParentEnum aOnPersistDeletedParent,
			PersistModifiedParentEnum aOnPersistModifiedParent
		)
		{
			_onPersistDeletedParent = aOnPersistDeletedParent;
			_onPersistModifiedParent = aOnPersistModifiedParent;
			this.CheckIfOptionsValid();
		}

		/// <summary>
		/// Accepted pairings are DeleteChildren with SkipChildren, DeleteChildren with
		/// UpdateAllChildForeignKeys, and BreakRelationship with
		/// UpdateChildForeignKeysForParentOnly; any other pairing throws ApplicationException.
		/// </summary>
		private void CheckIfOptionsValid()
		{
			bool vIsOptionsValid = false;

			if (_onPersistDeletedParent == PersistDeletedParentEnum.DeleteChildren && _onPersistModifiedParent == PersistModifiedParentEnum.SkipChildren)
				vIsOptionsValid = true;

			if (_onPersistDeletedParent == PersistDeletedParentEnum.DeleteChildren && _onPersistModifiedParent == PersistModifiedParentEnum.UpdateAllChildForeignKeys)
				vIsOptionsValid = true;

			if (_onPersistDeletedParent == PersistDeletedParentEnum.BreakRelationship && _onPersistModifiedParent == PersistModifiedParentEnum.UpdateChildForeignKeysForParentOnly)
				vIsOptionsValid = true;

			if (_onPersistDeletedParent == PersistDeletedParentEnum.DeleteChildren && _onPersistModifiedParent == PersistModifiedParentEnum.UpdateAllChildForeignKeys)
				vIsOptionsValid = true;
			
			if (!vIsOptionsValid)
				throw new ApplicationException("A combination of options specified is not currently supported.");
		}
	}
}
