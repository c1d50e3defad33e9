/*
 * Entity-level rule that flags added or modified rows whose listed fields are DBNull or, for
 * string columns, blank after trimming. Field names are parsed once into a list. CombineWith
 * merges another RequiredAttribute's fields and its message into this one. Validate checks each
 * field of each matching row, using a per-field message when one was merged in.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	public class RequiredAttribute: CollectorAttributeBase
	{
		private string                  _fieldNames;
		private ArrayList               _fieldNameCollection;
		private bool                    _isHandleEmptyStringsAsNull = true;
		/// <summary>
		/// Messages for fields merged in by CombineWith, keyed by field name; StringDictionary keys
		/// ignore case.
		/// </summary>
		private StringDictionary        _errorMessages = new StringDictionary();

		public RequiredAttribute()
		{}
		
		public RequiredAttribute(string aFieldNames)
		{
			_fieldNames = aFieldNames;
		}
		
		public string FieldNames
		{
			get { return _fieldNames; }
			set { _fieldNames = value; }
		}

		public bool IsHandleEmptyStringsAsNull
		{
			get { return _isHandleEmptyStringsAsNull; }
			set { _isHandleEmptyStringsAsNull = value; }
		}

		private ArrayList FieldNameCollection
		{
			// Parsed from FieldNames on first use only, so changing FieldNames afterwards does not
			// alter the list.
			get
			{
				if (_fieldNameCollection == null)
				{
					_fieldNameCollection = new ArrayList();
					_fieldNameCollection.AddRange(ParseFieldNames(this.FieldNames));
				}

				return _fieldNameCollection;
			}
		}

		public override void  CombineWith(CollectorAttributeBase aCopyFromAttribute)
		{
			// Throws if the other attribute is not a RequiredAttribute. A duplicate field throws
			// partway through the loop, after messages for earlier fields are already stored but
			// before any field is appended.
			RequiredAttribute vCopyFromRequiredFieldAttribute = (RequiredAttribute)aCopyFromAttribute;

			foreach (string vRequiredFieldName in vCopyFromRequiredFieldAttribute.FieldNameCollection)
			{
				if (this.FieldNameCollection.Contains(vRequiredFieldName))
					throw new ApplicationException(string.Format("Required Field Name [{0}] has already been added to the list of required fields.", vRequiredFieldName));
				
				this._errorMessages[vRequiredFieldName] = vCopyFromRequiredFieldAttribute.ErrorMessage;
			}
			
			this.FieldNameCollection.AddRange(vCopyFromRequiredFieldAttribute.FieldNameCollection);
		}

		public override bool Validate(EntitySet aEntitySet)
		{			
			DataColumn[] vRequiredFieldDataColumns = GetColumnsFromStringCollection(this.FieldNameCollection, aEntitySet.DataTable);
			bool vIsError = false;

			// Unchanged and deleted rows are skipped; only added rows and the current version of
			// modified rows, filtered by Where, are checked.
			foreach (DataRowView vRowView in new DataView(aEntitySet.DataTable, this.Where, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
			{
				foreach (DataColumn vRequiredFieldDataColumn in vRequiredFieldDataColumns)
				{
					// With the blank-string option on, a string value of '  ' trims to length 0
					// and fails just like DBNull.
					if (vRowView.Row[vRequiredFieldDataColumn] == DBNull.Value || (this.IsHandleEmptyStringsAsNull && vRequiredFieldDataColumn.DataType == typeof(string) && vRowView.Row[vRequiredFieldDataColumn].ToString().Trim().Length == 0))
					{
						string vErrorMessage = this._errorMessages[vRequiredFieldDataColumn.ColumnName] != null ? this._errorMessages[vRequiredFieldDataColumn.ColumnName] : this.ErrorMessage;
						aEntitySet[vRowView.Row].RecordValidationError(vErrorMessage, ! this.IsStopOnFirstError);

						vIsError = true;
						// Without stop-on-first-error, every missing field of every row is
						// recorded before false is returned.
						if (this.IsStopOnFirstError)
							return false;
					}
				}
			}
			
			return ! vIsError;
		}
	}
}
