using System;
using System.Data;
using System.Collections.Specialized;
using System.Drawing;
using System.Management;
using System.Data.SqlServerCe;
using System.DirectoryServices;

namespace QualaLin.NonVisual.Support
{
  /// <summary>
  /// This assembly contains all of the basic application type support methods. They
  /// are organized into a class per functional component of the application framework.
  /// </summary>
  public static class Support
  {

    //-- Datatable Selects -------------------------------------------------------// 
    #region ... DataTable select support ...

    public static DataRow[] SelectRows(
      DataTable aDataTable,
      DataViewRowState aDataViewRowState) 
    {
      // Null filter and sort select every row in the given row state, in default order.
      return aDataTable.Select(null, null, aDataViewRowState);
    }

    public static DataRow[] SelectRows(
      DataTable aDataTable,
      string aFilterExpression, 
      string aSortOrder,
      DataViewRowState aDataViewRowState)
    {
      return aDataTable.Select(aFilterExpression, aSortOrder, aDataViewRowState);
    }
    #endregion

    //-- NameValueCollection----------------------------------------------------// 
    #region ... Extended collection support...
    //-----------------------------------------------------------------------------// 

    // Database type, names, and conversions to/from ADO type names to .NET type names...
    public static NameValueCollection DbTypes
    {
      get
      {
        // A new collection is built on each get, so changes made by a caller are not shared.
        NameValueCollection dataTypes = new NameValueCollection();

        // Set up default type conversions to/from .NET data type  names...
        dataTypes["Int64"]          = "BigInt";
        dataTypes["Binary"]         = "Binary";
        dataTypes["Boolean"]        = "Bit";
        dataTypes["AnsiStringFixedLength"] = "Char";
        dataTypes["DateTime"]       = "DateTime";
        dataTypes["Decimal"]        = "Decimal";
        dataTypes["Double"]         = "Float";
        if (dataTypes["Binary"] == null) dataTypes["Binary"] = "Image";
        dataTypes["Int32"]          = "Int";
        dataTypes["Currency"]       = "Money";
        dataTypes["StringFixedLength"]     = "NChar";
        dataTypes["String"]         = "NVarChar";
        dataTypes["Guid"]           = "UniqueIdentifier";
        if (dataTypes["DateTime"] == null) dataTypes["DateTime"] = "SmallDateTime";
        dataTypes["Int16"]          = "SmallInt";
        if (dataTypes["Currency"] == null) dataTypes["Currency"] = "SmallMoney";
        dataTypes["AnsiString"]     = "Text";
        dataTypes["Byte"]           = "TinyInt";
        dataTypes["AnsiString"]     = "VarChar";
        dataTypes["Object"]         = "Variant";

        return dataTypes;
      }
    }
    #endregion

  }
}
