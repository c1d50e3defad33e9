/*
 * A field attribute that requires a numeric field to be zero or negative, by turning itself into
 * an equivalent ConstraintAttribute for the entity set being validated.
 */
using System;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	[AttributeUsage(AttributeTargets.Field),Serializable]
	public class NegativeOrZeroFieldAttribute : FieldValidationAttributeBase
	{
		protected override EntityValidationAttributeBase DoCreateEntityValidationAttribute(EntitySet aEntitySet)
		{
			// Column-type check runs first, so string and DateTime fields are refused before any
			// constraint is built.
			EnsureColumnTypeIsNotStringOrDateTime();

			ConstraintAttribute lNegativeOrZeroAttribute = new ConstraintAttribute();
			// ISNULL maps a null field to 0, so null values satisfy the check; for example 0 and
			// -5 pass and 3 fails.
			lNegativeOrZeroAttribute.ConstraintExpression = string.Format("ISNULL({0}, 0) <= 0", this.FieldName);
			lNegativeOrZeroAttribute.ErrorMessage = this.GetErrorMessage();
			// Where and IsStopOnFirstError are copied across so the constraint is applied to the
			// same rows and stops in the same way as this attribute was configured.
			lNegativeOrZeroAttribute.Where = this.Where;
			lNegativeOrZeroAttribute.IsStopOnFirstError = this.IsStopOnFirstError;
			return lNegativeOrZeroAttribute;
		}

		protected override string DoGetDefaultErrorMessage()
		{
			return string.Format("{0} must be less than or equal to zero.", Utils.ConvertToHumanReadable(this.FieldName));
		}
	}
}
