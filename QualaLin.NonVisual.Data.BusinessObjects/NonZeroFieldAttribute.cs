using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	/// <summary>
	/// Builds a constraint that the field is not zero; string and date columns are rejected first.
	/// </summary>
	public class NonZeroFieldAttribute: FieldValidationAttributeBase
	{
		protected override EntityValidationAttributeBase DoCreateEntityValidationAttribute(EntitySet aEntitySet)
		{
			EnsureColumnTypeIsNotStringOrDateTime();
			ConstraintAttribute vConstraintAttribute = new ConstraintAttribute();

			// A null value becomes 0 and so fails: an empty field is treated as zero.
			vConstraintAttribute.ConstraintExpression = string.Format("ISNULL({0}, 0) <> 0", FieldName);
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
