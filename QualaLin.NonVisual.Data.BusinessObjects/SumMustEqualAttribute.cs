/*
 * Summary rule that passes when each group's total of SummaryField equals MustEqualValue; for
 * example, a target of 100 passes rows of 60 and 40 but fails rows of 60 and 30.
 */
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class SumMustEqualAttribute: SummaryAttributeBase
	{
		private double _mustEqualValue;

		public SumMustEqualAttribute()
		{}

		public SumMustEqualAttribute(string aSummaryField, double aMustEqualValue)
		{
			_mustEqualValue = aMustEqualValue;
			SummaryField = aSummaryField;
		}

		public double MustEqualValue
		{
			get { return _mustEqualValue; }
			set { _mustEqualValue = value; }
		}

		protected override bool ValidateTotal(decimal aTotal)
		{
			// The target is converted to decimal so it can be compared exactly with the decimal
			// total; NaN or infinity throws OverflowException here.
			return(aTotal == (decimal)MustEqualValue);
		}

		protected override string GetErrorMessageForTotal(decimal aTotal)
		{
			return string.Format("The sum of {0} must equal {1};  current total equals {2}.", Utils.ConvertToHumanReadable(SummaryField), _mustEqualValue, aTotal);
		}
	}
}
