/*
 * Field rule that runs the column-type check and then becomes a ConstraintAttribute rejecting
 * zero, with this attribute's Where, message and stop setting.
 */
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class NonZeroFieldAttribute: FieldValidationAttributeBase
	{
		protected override EntityValidationAttributeBase DoCreateEntityValidationAttribute(EntitySet aEntitySet)
		{
			EnsureColumnTypeIsNotStringOrDateTime();
			ConstraintAttribute vConstraintAttribute = new ConstraintAttribute();

			// A null field is replaced by 1 and so passes; only an actual zero fails.
			vConstraintAttribute.ConstraintExpression = string.Format("ISNULL({0}, 1) <> 0", FieldName);
			vConstraintAttribute.ErrorMessage = GetErrorMessage();
			vConstraintAttribute.Where = Where;
			vConstraintAttribute.IsStopOnFirstError = IsStopOnFirstError;

			return vConstraintAttribute;
		}

		protected override string DoGetDefaultErrorMessage()
		{
			return string.Format("{0} must not be equal to zero.", Utils.ConvertToHumanReadable(FieldName));
		}
	}
}
