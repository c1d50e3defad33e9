/*
 * Field rule that turns a minimum and a maximum into a ConstraintAttribute expression, carrying
 * over its Where, error message and stop-on-first-error setting.
 */
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class MinMaxValueFieldAttribute: FieldValidationAttributeBase
	{
		public MinMaxValueFieldAttribute()
		{}

		public MinMaxValueFieldAttribute(
			object aMinValue,
			object aMaxValue)
		{
			_minValue = aMinValue;
			_maxValue = aMaxValue;
		}

		public object MinValue
		{
			get { return _minValue; }
			set { _minValue = value; }
		}
		private object _minValue;

		public object MaxValue
		{
			get { return _maxValue; }
			set { _maxValue = value; }
		}
		private object _maxValue;

		protected override EntityValidationAttributeBase DoCreateEntityValidationAttribute(EntitySet aEntitySet)
		{
			ConstraintAttribute vConstraintAttribute = new ConstraintAttribute();
			
			// ISNULL substitutes each bound for a null field, so null passes both tests; a
			// non-null value must satisfy min <= value <= max, bounds included.
			vConstraintAttribute.ConstraintExpression = string.Format("ISNULL({0}, {1}) >= {1} AND ISNULL({0}, {2}) <= {2}", FieldName, FormatValue(_minValue), FormatValue(_maxValue));
			vConstraintAttribute.ErrorMessage = GetErrorMessage();
			vConstraintAttribute.Where = Where;
			vConstraintAttribute.IsStopOnFirstError = IsStopOnFirstError;

			return vConstraintAttribute;
		}

		protected override string DoGetDefaultErrorMessage()
		{
			// The message shows the raw bounds, not their FormatValue form.
			return string.Format("{0} must be greater than or equal to '{1}' and less than or equal to '{2}'.", Utils.ConvertToHumanReadable(FieldName), _minValue, _maxValue);
		}
	}
}
