using System;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	/// <summary>
	/// Builds a RegularExpressionAttribute for one field: a filled value must match the pattern.
	/// </summary>
	public class RegularExpressionFieldAttribute: FieldValidationAttributeBase
	{
		public RegularExpressionFieldAttribute()
		{}

		public RegularExpressionFieldAttribute(string aRegularExpression)
		{ _regularExpression = aRegularExpression; }

		public string RegularExpression
		{
			get { return _regularExpression; }
			set { _regularExpression = value; }
		}
		private string _regularExpression;

		protected override EntityValidationAttributeBase DoCreateEntityValidationAttribute(EntitySet aEntitySet)
		{
			RegularExpressionAttribute vRegularExpressionAttribute = new RegularExpressionAttribute(FieldName, RegularExpression);

			vRegularExpressionAttribute.ErrorMessage = GetErrorMessage();
			vRegularExpressionAttribute.Where = Where;
			vRegularExpressionAttribute.IsStopOnFirstError = IsStopOnFirstError;

			return vRegularExpressionAttribute;
		}

		protected override string DoGetDefaultErrorMessage()
		{
			return string.Format("{0} is not in the expected format.", DisplayName);
		}
	}
}
