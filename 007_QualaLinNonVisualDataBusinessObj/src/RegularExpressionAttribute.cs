using System;
using System.Data;
using System.Text.RegularExpressions;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	/// <summary>
	/// Checks that a field of every added or modified row matches a regular expression; null
	/// values are left to RequiredAttribute.
	/// </summary>
	public class RegularExpressionAttribute: EntityValidationAttributeBase
	{
		private string _fieldName;
		private string _regularExpression;

		public RegularExpressionAttribute()
		{}

		public RegularExpressionAttribute(string aFieldName, string aRegularExpression)
		{
			_fieldName = aFieldName;
			_regularExpression = aRegularExpression;
		}

		public string FieldName
		{
			get { return _fieldName; }
			set { _fieldName = value; }
		}

		public string RegularExpression
		{
			get { return _regularExpression; }
			set { _regularExpression = value; }
		}

		public override bool Validate(EntitySet aEntitySet)
		{
			DataColumn vColumn = GetColumnsFromFieldList(this.FieldName, aEntitySet.DataTable)[0];
			Regex vRegex = new Regex(this.RegularExpression);
			bool vIsError = false;

			foreach (DataRowView vRowView in new DataView(aEntitySet.DataTable, this.Where, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
			{
				object vValue = vRowView.Row[vColumn];
				if (vValue != DBNull.Value && !vRegex.IsMatch(vValue.ToString()))
				{
					aEntitySet[vRowView.Row].RecordValidationError(this.ErrorMessage, ! this.IsStopOnFirstError);

					vIsError = true;
					if (this.IsStopOnFirstError)
						return false;
				}
			}

			return ! vIsError;
		}
	}
}
