/*
 * Instance-count rule that passes only when exactly one row matches Where; counts of 0 and 2 both
 * fail, and the message names the expression and the count.
 */
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class ExactlyOneInstanceAttribute: InstancesAttributeBase
	{
		protected override bool ValidateCount(int aCount)
		{
			return(aCount == 1);
		}

		protected override string GetErrorMessageForCount(int aCount)
		{
			return string.Format("One and only one row can match expression [{0}]; {1} row(s) matched.", Where, aCount);
		}
	}
}
