/*
 * Field rule that turns a minimum into a ConstraintAttribute expression, carrying over this
 * attribute's Where, message and stop setting.
 */
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class MinValueFieldAttribute: FieldValidationAttributeBase
	{
		public MinValueFieldAttribute()
		{}

		public MinValueFieldAttribute(
			object aMinValue)
		{
			_minValue = aMinValue;
		}

		public object MinValue
		{
			get { return _minValue; }
			set { _minValue = value; }
		}
		private object _minValue;

		protected override EntityValidationAttributeBase DoCreateEntityValidationAttribute(EntitySet aEntitySet)
		{
			ConstraintAttribute vConstraintAttribute = new ConstraintAttribute();
			
			// A null field is replaced by the minimum itself and so passes; a value equal to the
			// minimum also passes.
			vConstraintAttribute.ConstraintExpression = string.Format("ISNULL({0}, {1}) >= {1}", FieldName, FormatValue(MinValue));
			vConstraintAttribute.ErrorMessage = GetErrorMessage();
			vConstraintAttribute.Where = Where;
			vConstraintAttribute.IsStopOnFirstError = IsStopOnFirstError;

			return vConstraintAttribute;
		}

		protected override string DoGetDefaultErrorMessage()
		{
			return string.Format("{0} must be greater than or equal to '{1}'.", Utils.ConvertToHumanReadable(FieldName), _minValue);
		}
	}
}
