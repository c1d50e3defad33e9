/*
 * Field rule that stores a regular-expression pattern. Asking it for its entity-level rule throws
 * ApplicationException, and its default error message is null.
 */
using System;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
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
			throw new ApplicationException("Not implemented.");
		}

		protected override string DoGetDefaultErrorMessage()
		{
			return null;
		}
	}
}
