/*
 * Instance-count rule that passes when zero or one row matches its Where expression; a count of 2
 * fails with the message '1 allowed, 2 row(s) matched'.
 */
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class AtMostOneInstanceAttribute: InstancesAttributeBase
	{
		protected override bool ValidateCount(int aCount)
		{
			return (aCount < 2);
		}

		protected override string GetErrorMessageForCount(int aCount)
		{
			return string.Format("Maximum number of rows matching expression [{0}] exceeded; 1 allowed, {1} row(s) matched.", this.Where, aCount);
		}
	}
}
