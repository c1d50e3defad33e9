using System;
using System.Data;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
	public class Support
	{
		/// <summary>
		/// Adds each custom field as an expression column, in DependencyOrder so that later
		/// expressions can refer to earlier columns.
		/// </summary>
		public static void AddCustomFieldsToDataTable(DataTable aDataTable, DataTable aCustomFields)
		{
			if(aDataTable == null)
				throw new ApplicationException("Data table is not provided.");

			if(aCustomFields == null)
				throw new ApplicationException("Custom fields data table is not provided.");

			bool isDuplicateColumnNamesFound = false;
			string duplicateColumnNamesList = string.Empty;

			string fieldName, fieldComment;
			Type dataColumnType;
			string fieldExpression;

			DataRow[] customFields = QualaLin.NonVisual.Support.Support.SelectRows(aCustomFields, null, "DependencyOrder, Name", DataViewRowState.CurrentRows);

			foreach(DataRow customField in customFields)
			{
				fieldName = customField["Name"].ToString();
				fieldComment = customField["Comment"].ToString();
				dataColumnType = GetDataColumnType((FieldTypeEnum) customField["FieldTypeId"]);
				fieldExpression = customField["FieldExpression"].ToString();

				// A name clash is recorded and the custom field row is marked with a leading * and
				// a comment so the editor can show it; the column add below is skipped for that
				// field.
				if (aDataTable.Columns[fieldName] != null)
				{
					duplicateColumnNamesList = duplicateColumnNamesList + (isDuplicateColumnNamesFound ? Environment.NewLine : string.Empty) + fieldName;

					customField["Name"] = "*" + fieldName;
					customField["Comment"] = "--Duplicate field-- " + Environment.NewLine + fieldComment;
					isDuplicateColumnNamesFound = true;
					continue;
				}

				try
				{
					aDataTable.Columns.Add(fieldName, dataColumnType, fieldExpression);
				}
				catch(InvalidExpressionException ex)
				{
					throw new ApplicationException(string.Format("Can not evaluate custom field expression [{0}] for field {1}. Hint: {2}", fieldExpression, fieldName, ex.Message), ex);
				}
			}

			// All duplicates are reported together in one exception after the loop.
			if(isDuplicateColumnNamesFound)
				throw new ApplicationException(string.Format("Could not add custom field(s): {0}{0}{1}." + Environment.NewLine +
					Environment.NewLine + "Open Custom field editor to correct this issue.",  Environment.NewLine, duplicateColumnNamesList));
		}


		/// <summary>
		/// The column type that holds values of a custom field type: whole numbers, decimals for
		/// money and percentages, dates, and text for free text and fixed selections.
		/// </summary>
		private static Type GetDataColumnType(FieldTypeEnum aFieldType)
		{
			switch (aFieldType)
			{
				case FieldTypeEnum.Integer:
					return typeof(Int32);
				case FieldTypeEnum.Decimal:
				case FieldTypeEnum.Currency:
				case FieldTypeEnum.Percentage:
					return typeof(Decimal);
				case FieldTypeEnum.Date:
					return typeof(DateTime);
				default:
					return typeof(String);
			}
		}


		/// <summary>
		/// Generates a new table, which has data from the original one, sorted and limited.
		/// </summary>
		public static DataTable GetTopRowsFromDataTable(DataTable aDataTable, string aSortOrderExpression, int aRowCountLimit)
		{
			// Clone copies only the schema, with no rows.
			DataTable newTable = aDataTable.Clone();

            // Remove any calculated field columns. If you try to change data in such DataColumns, you will get exception. 
			for(int i = aDataTable.Columns.Count; i > 0; i--)
			{
				DataColumn dataColumn = aDataTable.Columns[i-1];

				if(dataColumn.Expression != string.Empty)
					newTable.Columns.Remove(dataColumn.ColumnName);
			}

			// This changes the sort of the source table's DefaultView, and the change stays
			// visible to other users of that view.
			aDataTable.DefaultView.Sort = aSortOrderExpression;

			newTable.BeginLoadData();
			try
			{
				// Takes at most aRowCountLimit rows, and fewer when the view holds fewer; a limit
				// of zero or less yields an empty table.
				for(int i = 0; i < aRowCountLimit && i < aDataTable.DefaultView.Count; i++)
				{
					DataRow newRow = newTable.NewRow();

					DataRow oldRow = aDataTable.DefaultView[i].Row;

					foreach (DataColumn dataColumn in newTable.Columns)
					{
						newRow[dataColumn.ColumnName] = oldRow[dataColumn.ColumnName];
					}

					newTable.Rows.Add(newRow);
				}
			}

			finally
			{
				newTable.EndLoadData();
			}

			// Marks the copied rows as Unchanged, so they are not reported as added.
			newTable.AcceptChanges();

			// Re-add calculated fields.
			foreach (DataColumn dataColumn in aDataTable.Columns)
			{
				// Expression columns are added after the data is loaded, so they are computed from
				// the copied values.
				if (dataColumn.Expression != string.Empty)
					newTable.Columns.Add(dataColumn.ColumnName, dataColumn.DataType, dataColumn.Expression);
			}


			return newTable;
		}

	}
}
