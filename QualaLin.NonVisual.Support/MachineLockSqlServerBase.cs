/*
 * Abstract base for SQL Server locks that fixes the lock scope at machine level; everything else
 * is inherited from GlobalLockSqlServerBase.
 */
namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Summary description for MachineLockSqlServerBase.
	/// </summary>
	public abstract class MachineLockSqlServerBase : GlobalLockSqlServerBase
	{
		#region Private Data Members
		#endregion

		#region Private Properties
		#endregion

		#region Protected Properties

		protected override LockScope LockScope
		{
			// global:: names the enum type explicitly, so it cannot be read as this LockScope
			// property.
			get { return global::QualaLin.NonVisual.Support.LockScope.Machine; }
		}

		#endregion


	}
}
