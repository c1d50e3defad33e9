/*
 * Lock whose identity, resource name, error text and scope are given by the caller rather than
 * fixed in a subclass, so one class serves any task service. The base class reads these four
 * values through the overridden properties; once the constructor sets the backing fields, nothing
 * changes them.
 */
using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Ensures that the service obtaining this lock is not concurrently executed
	/// on more than one machine 
	/// </summary>
	public class TaskGlobalServiceLock : GlobalLockSqlServerBase
	{
		#region fields
		private Guid _lockGuid;
		private string _globalResourceName;
		private string _lockErrorTemplate;
		private LockScope _lockScope;
		#endregion

		#region lock properties
		protected override Guid LockGuid
		{
			get { return _lockGuid; }
		}

		protected override string GlobalResourceName
		{
			get { return _globalResourceName; }
		}

		protected override string LockErrorTemplate
		{
			get { return _lockErrorTemplate; }
		}		
			
		protected override LockScope LockScope
		{
			get { return _lockScope; }
		}
		#endregion

		/// <summary>
		/// Values are stored as given, with no null or empty check.
		/// </summary>
		public TaskGlobalServiceLock( Guid aLockGuid,
			string aGlobalResourceName, 
			string aLockErrorTemplate,
			LockScope aLockScope )
		{
			_lockGuid = aLockGuid;
			_globalResourceName = aGlobalResourceName;
			_lockErrorTemplate = aLockErrorTemplate;
			_lockScope = aLockScope;
		}
	}
}
