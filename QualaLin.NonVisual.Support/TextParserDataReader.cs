using System;
using System.IO;
using System.Data;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Support
{
   /// <summary>
   /// Create or read a text file using an embedded instance of TextParser usiing IDataReader semantics.
   /// NextResult is not supported.
   /// </summary>
   public class TextParserDataReader : TextParserBase, IDataReader
   {
      /// <summary>
      /// Reads from an empty DataTable built from the metadata; it supplies names, types, ordinals
      /// and the schema table, but no data rows.
      /// </summary>
      private IDataReader _columnsMetaDataReader = null;

      private ColumnMetaDataCollection _columnsMetaData;

      /// <summary>
      /// Gets the column metadata as specified by the ColumnMetaDataCollection that was sent into the constructor.
      /// </summary>
      public ColumnMetaDataCollection ColumnsMetaData
      {
         get { return _columnsMetaData; }
      }

      /// <summary>
      /// Entry i holds the file column for metadata entry i; a value of -1 or below means the
      /// column has no source and reads as null.
      /// </summary>
      private int[] _columnIndexFromColumnMetaDataIndex;

      /// <summary>
      /// Raised when the GetValueFromColumnMetadataIndex, which supports most of the get value methods, is called.
      /// This provides an applications with an opportunity to convert the value
      /// of any column in a way not natively supported by the built-in columns.
      /// </summary>
      public event ConvertColumnMetaDataValueEventHandler ColumnMetaDataValueConverting;

      /// <summary>
      /// Create a new instance of the object.
      /// </summary>
      /// <param name="aTextReader">
      /// System.IO.TextReader instance from which data is parsed.
      /// </param>
      /// <param name="aColumnsMetaData">
      /// A collection of ColumnMetaData objects where each object
      /// defines how each column in the file has to be converted.
      /// </param>
      public TextParserDataReader(TextReader aTextReader, ColumnMetaDataCollection aColumnsMetaData)
      {
         // The parser must be set up before the metadata, which throws on null after the reader is
         // already created.
         Initialize(aTextReader);
         InitializeColumnsMetaData(aColumnsMetaData);
      }

      /// <summary>
      /// Create a new instance of the object.
      /// </summary>
      /// <param name="aFileName">
      /// The file from which data is parsed.
      /// </param>
      /// <param name="aColumnsMetaData">
      /// A collection of ColumnMetaData objects where each object
      /// defines how each column in the file has to be converted.
      /// </param>
      public TextParserDataReader(string aFileName, ColumnMetaDataCollection aColumnsMetaData)
      {
         Initialize(aFileName);
         InitializeColumnsMetaData(aColumnsMetaData);
      }

      /// <summary>
      /// Loads a DataTable with the data from the component that
      /// conforms to the defined metadata.
      /// Source DataReader columns will be included in the destination
      /// only if returned ColumnsMetaData included them and if the destination
      /// table has the source column name.
      /// </summary>
      /// <remarks>
      /// Destination DataTable will be populated in LoadOption.PreserveChanges mode.
      /// </remarks>
      /// <returns>Populated DataTable.</returns>
      public DataTable CreateDataTable()
      {
         DataTable dataTable = new DataTable();
         // DataTable.Load pulls the schema from GetSchemaTable and the rows through this reader,
         // so the columns match the metadata.
         dataTable.Load(this);
         return dataTable;
      }

      /// <summary>
      /// Loads a DataTable with the data from the component that
      /// conforms to the defined metadata.
      /// Source DataReader columns will be included in the destination
      /// only if returned ColumnsMetaData included them and if the destination
      /// table has the source column name.
      /// </summary>
      /// <returns>Populated DataTable.</returns>
      public DataTable PopulateDataTable(DataTable aDestinationTable)
      {
         if (aDestinationTable == null)
            throw new ApplicationException("Destination table cannot be null.");

         // before any actual data is copied, make sure destination table has all the
         // required columns with names and types matching our data provider
         foreach (ColumnMetaData columnMetaData in this.ColumnsMetaData)
         {
            DataColumn destinationColumn =
               aDestinationTable.Columns[columnMetaData.Name];

            if (destinationColumn == null)
            {
               throw new ApplicationException(string.Format(
                  "Destination table does not contain column '{0}'.",
                  columnMetaData.Name));
            }

            // Types must match exactly; for example, an Int32 metadata column is rejected for an
            // Int64 destination column.
            if (!destinationColumn.DataType.Equals(columnMetaData.Type))
            {
               throw new ApplicationException(string.Format(
                  "Destination column '{0}' data type '{1}' " +
                  "does not match source type '{2}'.",
                  destinationColumn.ColumnName,
                  destinationColumn.DataType.Name,
                  columnMetaData.Type.Name));
            }
         }

         // we're going to bulk load the table - this is more efficient
         aDestinationTable.BeginLoadData();

         try
         {
            // Each Read advances the shared parser, so rows already read are not available to a
            // later call.
            while (this.Read())
            {
               DataRow dataRow = aDestinationTable.NewRow();
               foreach (ColumnMetaData columnMetaData in this.ColumnsMetaData)
               {
                  DataColumn destinationColumn =
                     aDestinationTable.Columns[columnMetaData.Name];
                  // there is no sense in trying to populate
                  // auto increment, read-only or computed columns
                  if (destinationColumn.AutoIncrement || destinationColumn.ReadOnly ||
                      !String.IsNullOrEmpty(destinationColumn.Expression))
                     continue;

                  object value = this[columnMetaData.Name];

                  // A MaxLength of -1 means no limit, so only a limited string column is checked;
                  // for example, a 12-character value into MaxLength 10 throws.
                  if (columnMetaData.Type == typeof(string)
                      && destinationColumn.MaxLength >= 0
                      && (value.ToString().Length > destinationColumn.MaxLength))
                  {
                     throw new ApplicationException(String.Format("The field '{0}' can hold up to {1} characters but the source data contains {2} characters.", columnMetaData.Name, destinationColumn.MaxLength, value.ToString().Length));
                  }
                  else if (!destinationColumn.AllowDBNull && (value == null || value == DBNull.Value))
                  {
                     throw new ApplicationException(String.Format("The field '{0}' does not allow nulls but the source data contains nulls.", columnMetaData.Name));
                  }

                  dataRow[destinationColumn] = value;
               }

               aDestinationTable.Rows.Add(dataRow);
            }
         }
         finally
         {
            // bulk-loading has finished, let's finish it up for better efficiency
            aDestinationTable.EndLoadData();
         }

         return aDestinationTable;
      }

      private void InitializeColumnsMetaData(ColumnMetaDataCollection aColumnsMetaData)
      {
         if (aColumnsMetaData == null)
            throw new ArgumentNullException("aColumnsMetaData", "You cannot supply null for the value of aColumnsMetaData.");

         _columnsMetaData = aColumnsMetaData;

         // The schema reader must exist before the index map is used, since FieldCount, names and
         // types all come from it.
         CreateColumnsMetaDataReader();
         CreateColumnsMetaDataIndexMap();
      }

      private void CreateColumnsMetaDataReader()
      {
         DataTable schemaTable = new DataTable();

         foreach (ColumnMetaData columnMetaData in _columnsMetaData)
            schemaTable.Columns.Add(columnMetaData.Name, columnMetaData.Type);

         // CreateDataReader on an empty table gives a reader that serves only schema information
         // for the metadata columns.
         _columnsMetaDataReader = schemaTable.CreateDataReader();
      }

      private void CreateColumnsMetaDataIndexMap()
      {
         _columnIndexFromColumnMetaDataIndex = new int[_columnsMetaData.Count];

         for (int columnMetaDataIndex = 0; columnMetaDataIndex < _columnsMetaData.Count; columnMetaDataIndex++)
            _columnIndexFromColumnMetaDataIndex[columnMetaDataIndex] = _columnsMetaData[columnMetaDataIndex].MapToColumnIndex;
      }

      private void EnsureColumnsMetaDataExist()
      {
         if (_columnsMetaData == null)
            throw new ApplicationException("ColumnsMetaData must be provided for the component to function.");
      }

      private string GetColumnMetaDataValue(int columnMetaDataIndex)
      {
         // A value can be read only while the parser is still parsing; after the last record every
         // value access throws.
         if (this.State != ParserState.Parsing)
            throw new ApplicationException("All data has been already parsed.");

         int columnIndex = GetColumnIndexFromColumnMetaDataIndex(columnMetaDataIndex);
         return base.GetColumnValue(columnIndex);
      }

      private int GetColumnIndexFromColumnMetaDataIndex(int aColumnMetaDataIndex)
      {
         // The metadata index is checked against the map length, not the file's column count.
         if (aColumnMetaDataIndex < 0 || aColumnMetaDataIndex >= _columnIndexFromColumnMetaDataIndex.Length)
            throw new ArgumentOutOfRangeException("aColumnMetaDataIndex");

         return (_columnIndexFromColumnMetaDataIndex[aColumnMetaDataIndex]);
      }

      private bool IsColumnMetaDataValueConverted(int columnMetaDataIndex, bool isNull, ref object value)
      {
         // Without a subscriber the value is never converted and the built-in typed getters are
         // used.
         if (ColumnMetaDataValueConverting == null)
            return false;

         Type columnType = GetFieldType(columnMetaDataIndex);
         ConvertColumnMetaDataValueEventHandlerArgs e =
            new ConvertColumnMetaDataValueEventHandlerArgs(
               columnMetaDataIndex,
               columnType,
               this.GetColumnMetaDataValue(columnMetaDataIndex),
               isNull);

         ColumnMetaDataValueConverting(this, e);

         // if the data returned is not of the same type as would be
         // expected for this column, raise an exception
         value = e.TargetValue;

         // A handled value must be the exact column type, null or DBNull; for example, returning
         // an Int64 for an Int32 column throws.
         if (e.IsHandled && value != null && value != DBNull.Value && columnType != value.GetType())
            throw new ApplicationException(string.Format("Column type ({0}) does not match expected column type ({1}) for column {2}.", value.GetType().Name, columnType.Name, columnMetaDataIndex));

         return (e.IsHandled);
      }

      private long CopyFieldToArray(int aColumnMetaDataIndex, long aFieldOffset, Array aDestinationArray, int aDestinationOffset, int aBytesToRead)
      {
         if (aColumnMetaDataIndex < 0 || aColumnMetaDataIndex >= this.FieldCount)
            throw new ArgumentOutOfRangeException("aColumnMetaDataIndex");

         // The offset must fit in an int because string.ToCharArray takes int arguments.
         if (aFieldOffset < 0 || aFieldOffset >= Int32.MaxValue)
            throw new ArgumentOutOfRangeException("aFieldOffset");

         // A request for zero characters returns before the value is read, so it also succeeds
         // once parsing is finished.
         if (aBytesToRead == 0)
            return 0;

         string value = GetColumnMetaDataValue(aColumnMetaDataIndex);

         // A null field copies as an empty string, so any non-zero read of it throws from
         // ToCharArray.
         if (value == null)
            value = String.Empty;

         if (aDestinationArray.GetType() == typeof(char[]))
         {
            // The offset and length must lie inside the field text; for example, offset 3 and
            // length 5 need a value of at least 8 characters.
            Array.Copy(value.ToCharArray((int)aFieldOffset, aBytesToRead), 0, aDestinationArray, aDestinationOffset, aBytesToRead);
         }
         else if (aDestinationArray.GetType() == typeof(byte[]))
         {
            char[] charArray = value.ToCharArray((int)aFieldOffset, aBytesToRead);
            byte[] byteArray = new byte[charArray.Length];
            for (int i = 0; i < charArray.Length; i++)
               byteArray[i] = Convert.ToByte(charArray[i]);

            Array.Copy(byteArray, 0, aDestinationArray, aDestinationOffset, aBytesToRead);
         }
         else
            throw new ArgumentException("aDestinationArray must be of type char[] or byte[]");

         // The requested count is returned as is; there is no shortening at the end of the field.
         return aBytesToRead;
      }

      #region IDataReader

      /// <summary>
      /// Returns 0 since nesting of readers is not supported.
      /// </summary>
      public int Depth
      {
         get { return 0; }
      }

      /// <summary>
      /// Returns -1. This property is not supported.
      /// </summary>
      public int RecordsAffected
      {
         get { return -1; }
      }

      /// <summary>
      /// Returns true if all the data has been parsed.
      /// </summary>
      public bool IsClosed
      {
         // Closed means the parser has reached Finished; Close is what ends it early.
         get { return this.State == ParserState.Finished; }
      }

      /// <summary>
      /// Returns the schema table as it was obtained from
      /// the host data provider.
      /// </summary>
      /// <returns>Host data provider schema.</returns>
      public DataTable GetSchemaTable()
      {
         return _columnsMetaDataReader.GetSchemaTable();
      }

      /// <summary>
      /// Always returns false since this component does not support
      /// multiple result sets.
      /// </summary>
      /// <returns>Always false.</returns>
      public bool NextResult()
      {
         return false;
      }

      /// <summary>
      /// Closes the parser. This is BY DESIGN exactly equivalent to Dispose.
      /// </summary>
      public void Close()
      {
         // The false argument is passed to the shared cleanup, unlike a disposing call.
         CleanUpParser(false);
      }

      /// <summary>
      /// Seeks the next record to retrieve and returns true if such a record is successfully retrieved.
      /// </summary>
      /// <returns>Whether a record is retrieved.</returns>
      public override bool Read()
      {
         // Reading without metadata throws first, before the parser advances.
         this.EnsureColumnsMetaDataExist();

         return base.Read();
      }

      #endregion

      #region IDataRecord

      /// <summary>
      /// Note that metadata columns are used followed by mapping to the physical column.
      /// </summary>
      public int FieldCount
      {
         get { return _columnsMetaDataReader.FieldCount; }
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// Returns an object of the specified metadata index.
      /// </summary>
      public object this[int aColumnMetaDataIndex]
      {
         get { return (GetValue(aColumnMetaDataIndex)); }
      }

      /// <summary>
      /// Note that metadata entries names are used followed by mapping to the physical column.
      /// Returns an object of the specified metadata name.
      /// </summary>
      public object this[string aColumnMetaDataName]
      {
         get { return this[GetOrdinal(aColumnMetaDataName)]; }
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Metadata index.</param>
      /// <returns>Value as an object.</returns>
      public object GetValue(int aColumnMetaDataIndex)
      {
         object value = DBNull.Value;
         // The null test on the mapped index runs first, so IsDBNull, which would read the file
         // column, is skipped for unmapped entries. An empty string also counts as null.
         bool isColumnNull =
            GetColumnIndexFromColumnMetaDataIndex(aColumnMetaDataIndex) <= -1 ||
            this.IsDBNull(aColumnMetaDataIndex);

         // convert the column if requested
         if (IsColumnMetaDataValueConverted(aColumnMetaDataIndex, isColumnNull, ref value))
            return value;
         else
         {
            if (isColumnNull)
               return DBNull.Value;
            Type columnType = this.GetFieldType(aColumnMetaDataIndex);
            TypeCode columnTypeCode = Type.GetTypeCode(columnType);
            try
            {
               switch (columnTypeCode)
               {
                  case TypeCode.String:
                     return GetString(aColumnMetaDataIndex);
                  case TypeCode.Boolean:
                     return GetBoolean(aColumnMetaDataIndex);
                  case TypeCode.Byte:
                     return GetByte(aColumnMetaDataIndex);
                  case TypeCode.Int16:
                     return GetInt16(aColumnMetaDataIndex);
                  case TypeCode.Int32:
                     return GetInt32(aColumnMetaDataIndex);
                  case TypeCode.Int64:
                     return GetInt64(aColumnMetaDataIndex);
                  case TypeCode.Decimal:
                     return GetDecimal(aColumnMetaDataIndex);
                  case TypeCode.Double:
                     return GetDouble(aColumnMetaDataIndex);
                  case TypeCode.Single:
                     return GetFloat(aColumnMetaDataIndex);
                  case TypeCode.Char:
                     return GetChar(aColumnMetaDataIndex);
                  case TypeCode.DateTime:
                     return GetDateTime(aColumnMetaDataIndex);
                  // SByte is parsed directly. Unsigned types are read through the nearest signed
                  // getter and then cast, so the range parsed is that of the getter. For
                  // example, a UInt32 column cannot hold values above Int32.MaxValue.
                  case TypeCode.SByte:
                     return sbyte.Parse(GetColumnMetaDataValue(aColumnMetaDataIndex), System.Globalization.CultureInfo.CurrentCulture);
                  case TypeCode.UInt16:
                     return (UInt16)GetInt16(aColumnMetaDataIndex);
                  case TypeCode.UInt32:
                     return (UInt32)GetInt32(aColumnMetaDataIndex);
                  case TypeCode.UInt64:
                     return (UInt64)GetInt64(aColumnMetaDataIndex);
                  default:
                     if (columnType == typeof(Guid))
                        return GetGuid(aColumnMetaDataIndex);
                     throw new InvalidCastException(String.Format("Can't convert '{0}' to a value of type {1}.", GetColumnMetaDataValue(aColumnMetaDataIndex), columnType.FullName));
               }
            }
            // In case of any unboxing exception, wrap into a simple exception,
            // specifying the problem value
            catch (Exception ex)
            {
               // Any parse failure, including the InvalidCastException above, comes out as one
               // ApplicationException that names the raw text, the type and the field.
               throw new ApplicationException(String.Format("Can't convert '{0}' to a value of type '{1}' for field '{2}'. Exception: {3}{4}", GetColumnMetaDataValue(aColumnMetaDataIndex), GetFieldType(aColumnMetaDataIndex), _columnsMetaData[aColumnMetaDataIndex].Name, Environment.NewLine, ex));
            }
         }
      }

      /// <summary>
      /// Invokes the host's IDataReader method.
      /// </summary>
      /// <param name="aColumnMetaDataName">Name of column.</param>
      /// <returns>Index of column.</returns>
      public int GetOrdinal(string aColumnMetaDataName)
      {
         return _columnsMetaDataReader.GetOrdinal(aColumnMetaDataName);
      }

      /// <summary>
      /// Returns null for all columns except column 0 which returns the component itself.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      /// <returns>null.</returns>
      public IDataReader GetData(int aColumnMetaDataIndex)
      {
         // Column 0 returns this reader, and every other column returns null.
         return (aColumnMetaDataIndex == 0 ? this : null);
      }

      /// <summary>
      /// Invokes the host's IDataReader method.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      /// <returns>Name of data type.</returns>
      public string GetDataTypeName(int aColumnMetaDataIndex)
      {
         return _columnsMetaDataReader.GetDataTypeName(aColumnMetaDataIndex);
      }

      /// <summary>
      /// Invokes the host's IDataReader method.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      /// <returns>Storage type of column.</returns>
      public Type GetFieldType(int aColumnMetaDataIndex)
      {
         return _columnsMetaDataReader.GetFieldType(aColumnMetaDataIndex);
      }

      /// <summary>
      /// Invokes the host's IDataReader method.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      /// <returns>Name of column.</returns>
      public string GetName(int aColumnMetaDataIndex)
      {
         return _columnsMetaDataReader.GetName(aColumnMetaDataIndex);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of the column.</param>
      /// <returns>Value of the column.</returns>
      public string GetString(int aColumnMetaDataIndex)
      {
         return GetColumnMetaDataValue(aColumnMetaDataIndex);
      }

      /// <summary>
      /// Tests whether the column is a null.
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of the column.</param>
      /// <returns>True if a null.</returns>
      public bool IsDBNull(int aColumnMetaDataIndex)
      {
         // Empty text counts as null, so an empty string column reads as DBNull, never as "".
         return String.IsNullOrEmpty(GetColumnMetaDataValue(aColumnMetaDataIndex));
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      public short GetInt16(int aColumnMetaDataIndex)
      {
         // All numeric and date getters parse with the current culture, so the same file can read
         // differently on machines with other regional settings.
         return Int16.Parse(GetColumnMetaDataValue(aColumnMetaDataIndex), System.Globalization.CultureInfo.CurrentCulture);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      public Int32 GetInt32(int aColumnMetaDataIndex)
      {
         return Int32.Parse(GetColumnMetaDataValue(aColumnMetaDataIndex), System.Globalization.CultureInfo.CurrentCulture);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      public Int64 GetInt64(int aColumnMetaDataIndex)
      {
         return Int64.Parse(GetColumnMetaDataValue(aColumnMetaDataIndex), System.Globalization.CultureInfo.CurrentCulture);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      public byte GetByte(int aColumnMetaDataIndex)
      {
         return byte.Parse(GetColumnMetaDataValue(aColumnMetaDataIndex), System.Globalization.CultureInfo.CurrentCulture);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      public decimal GetDecimal(int aColumnMetaDataIndex)
      {
         return decimal.Parse(GetColumnMetaDataValue(aColumnMetaDataIndex), System.Globalization.CultureInfo.CurrentCulture);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      public double GetDouble(int aColumnMetaDataIndex)
      {
         return double.Parse(GetColumnMetaDataValue(aColumnMetaDataIndex), System.Globalization.CultureInfo.CurrentCulture);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      public float GetFloat(int aColumnMetaDataIndex)
      {
         return float.Parse(GetColumnMetaDataValue(aColumnMetaDataIndex), System.Globalization.CultureInfo.CurrentCulture);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      public char GetChar(int aColumnMetaDataIndex)
      {
         // char.Parse requires exactly one character; longer text throws.
         return char.Parse(GetColumnMetaDataValue(aColumnMetaDataIndex));
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      public DateTime GetDateTime(int aColumnMetaDataIndex)
      {
         return DateTime.Parse(GetColumnMetaDataValue(aColumnMetaDataIndex), System.Globalization.CultureInfo.CurrentCulture);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      public Guid GetGuid(int aColumnMetaDataIndex)
      {
         return (new Guid(GetColumnMetaDataValue(aColumnMetaDataIndex)));
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <param name="aColumnMetaDataIndex">Index of column.</param>
      public bool GetBoolean(int aColumnMetaDataIndex)
      {
         string columnValue = GetColumnMetaDataValue(aColumnMetaDataIndex);
         int intValue;
         // Numbers are accepted as booleans, so "0" is false and "2" or "-1" is true; other text
         // must be "True" or "False", in any case.
         if (Int32.TryParse(columnValue, out intValue))
            return (intValue != 0);
         else
            return bool.Parse(columnValue);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      public int GetValues(object[] aValues)
      {
         int columnMetaDataIndex = 0;

         // At most min(metadata count, array length) values are filled. For example, 5 metadata
         // columns and an array of 3 fill 3 values and return 3.
         while (columnMetaDataIndex < ColumnsMetaData.Count)
         {
            if (columnMetaDataIndex >= aValues.Length)
               return columnMetaDataIndex;

            aValues[columnMetaDataIndex] = this.GetValue(columnMetaDataIndex);
            ++columnMetaDataIndex;
         }

         return (ColumnsMetaData.Count);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <returns>The count of bytes copied.</returns>
      public long GetBytes(int aColumnMetaDataIndex, long aFieldOffset, byte[] aDestinationBuffer, int aBufferOffset, int aBytesToRead)
      {
         return CopyFieldToArray(aColumnMetaDataIndex, aFieldOffset, aDestinationBuffer, aBufferOffset, aBytesToRead);
      }

      /// <summary>
      /// Note that metadata entries are used followed by mapping to the physical column.
      /// </summary>
      /// <returns>The count of characters copied.</returns>
      public long GetChars(int aColumnMetaDataIndex, long aFieldOffset, char[] aDestinationBuffer, int aBufferOffset, int aBytesToRead)
      {
         return CopyFieldToArray(aColumnMetaDataIndex, aFieldOffset, aDestinationBuffer, aBufferOffset, aBytesToRead);
      }

      #endregion
   }
}
