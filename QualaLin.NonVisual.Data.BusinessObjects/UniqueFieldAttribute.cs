/*
 * Field rule that becomes a UniqueAttribute on FieldName, carrying over its message, Where and
 * stop-on-first-error setting; the default message names the field in readable form.
 */
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class UniqueFieldAttribute: FieldValidationAttributeBase
	{
		protected override EntityValidationAttributeBase DoCreateEntityValidationAttribute(EntitySet aEntitySet)
		{
			UniqueAttribute vUniqueAttribute = new UniqueAttribute();

			vUniqueAttribute.UniqueFields = FieldName;
			vUniqueAttribute.ErrorMessage = GetErrorMessage();
			vUniqueAttribute.Where = Where;
			vUniqueAttribute.IsStopOnFirstError = IsStopOnFirstError;

			return vUniqueAttribute;
		}

		protected override string DoGetDefaultErrorMessage()
		{
			return string.Format("{0} must be unique.", Utils.ConvertToHumanReadable(FieldName));
		}
	}
}
