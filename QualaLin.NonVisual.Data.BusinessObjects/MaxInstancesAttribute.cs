/*
 * Instance-count rule that passes when the number of rows matching Where is at most
 * MaxInstanceCount; for example, a limit of 3 passes 3 rows and fails 4.
 */
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class MaxInstancesAttribute: InstancesAttributeBase
	{
		private int _maxInstanceCount;

		/// <summary>
		/// Leaves the limit at 0 until MaxInstanceCount is set, so any matching row fails.
		/// </summary>
		public MaxInstancesAttribute()
		{}

		public MaxInstancesAttribute(int aMaxInstanceCount)
		{
			_maxInstanceCount = aMaxInstanceCount;
		}

		public int MaxInstanceCount
		{
			get { return _maxInstanceCount; }
			set { _maxInstanceCount = value; }
		}

		protected override bool ValidateCount(int aCount)
		{
			return(aCount <= this.MaxInstanceCount);
		}

		protected override string GetErrorMessageForCount(int aCount)
		{
			return string.Format("Maximum number of rows matching expression [{0}] exceeded; {1} allowed, {2} row(s) matched.", this.Where, _maxInstanceCount, aCount);
		}
	}
}
