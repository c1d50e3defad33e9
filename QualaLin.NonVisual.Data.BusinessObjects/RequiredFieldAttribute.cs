/*
 * Single-field rule that becomes a RequiredAttribute for FieldName, passing on its message, Where,
 * stop setting and the blank-string option, which defaults to true.
 */
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class RequiredFieldAttribute: FieldValidationAttributeBase
	{
		protected override EntityValidationAttributeBase DoCreateEntityValidationAttribute(EntitySet aEntitySet)
		{
			RequiredAttribute vRequiredAttribute = new RequiredAttribute();

			vRequiredAttribute.FieldNames = FieldName;
			vRequiredAttribute.ErrorMessage = GetErrorMessage();
			vRequiredAttribute.Where = Where;
			vRequiredAttribute.IsStopOnFirstError = IsStopOnFirstError;
			vRequiredAttribute.IsHandleEmptyStringsAsNull = IsHandleEmptyStringsAsNull;

			return vRequiredAttribute;
		}

		protected override string DoGetDefaultErrorMessage()
		{
			// Uses DisplayName, where the other field rules convert FieldName to readable form.
			return string.Format("{0} is a required field.", DisplayName);
		}

		private bool _isHandleEmptyStringsAsNull = true;
		public bool IsHandleEmptyStringsAsNull
		{
			get { return _isHandleEmptyStringsAsNull; }
			set { _isHandleEmptyStringsAsNull = value; }
		}
	}
}
