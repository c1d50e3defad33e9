using System;
using System.Data;
using System.ComponentModel;
using System.Reflection;


namespace QualaLin.NonVisual.Support
{
  public sealed class EnumSupport
  {
    // We don't want the EnumSupport class to be instantiated, as it's just a namespace wrapper
    // to hold our utility methods:
    private EnumSupport()
    {
    }

    /// <summary>
    /// Rejects any type that does not derive from Enum.
    /// </summary>
    private static void CheckIfTypeIsEnum(Type aEnumType)
    {
      if (!aEnumType.IsSubclassOf(typeof(Enum)))
      {
        throw new ApplicationException("aEnumType must be a descendant of Enum type");
      }
    }
    /// <summary>
    /// Loads the DataTable of LookupDescriptions from the enum name
    /// </summary>
    /// <param name="aEnumType">Type of Enum</param>
    /// <returns>DataTable ready to assign to DataGrid.DataSource</returns>
    public static DataTable EnumToDataTable(Type aEnumType)
    {
      return EnumSupport.EnumToDataSet(aEnumType).Tables[0];
    }
    /// <summary>
    /// Loads the DataSet containing the DataTable of LookupDescriptions from the enum name
    /// </summary>
    /// <param name="aEnumType">Type of Enum</param>
    /// <returns>DataSet ready to assign to DataGrid.DataSource</returns>
    public static DataSet EnumToDataSet(Type aEnumType)
    {
      EnumSupport.CheckIfTypeIsEnum(aEnumType);
      // The cast to Int32[] only works for enums whose underlying type is int.
      Int32[] EnumValues = (Int32[])Enum.GetValues(aEnumType);
      String[] EnumNames = Enum.GetNames(aEnumType);
      // Names and descriptions follow declaration order while GetValues sorts by value; the
      // parallel index assumes both orders agree.
      String[] EnumDescriptions = EnumSupport.ConvertEnumsToHumanReadable(aEnumType);
      DataSet EnumDataSet = new DataSet(aEnumType.Name);
      DataTable DataTableToLoad = EnumDataSet.Tables.Add(aEnumType.Name);
      DataColumn PrimaryKeyColumn = new DataColumn("Id", Type.GetType("System.Int32"));
      DataColumn CodeColumn = new DataColumn("Code", Type.GetType("System.String"));
      DataColumn DescriptionColumn = new DataColumn("Name", Type.GetType("System.String"));
      DataColumn EnumValueColumn = new DataColumn("Enum", aEnumType);
      DataTableToLoad.Columns.Add(PrimaryKeyColumn);
      DataTableToLoad.Columns.Add(CodeColumn);
      DataTableToLoad.Columns.Add(DescriptionColumn);
      DataTableToLoad.Columns.Add(EnumValueColumn);
      // Id is the primary key, so two enum members with the same value make Rows.Add throw.
      DataTableToLoad.PrimaryKey = new DataColumn[] { PrimaryKeyColumn };
      // The default view sorts by the readable Name, so bound controls list entries
      // alphabetically.
      DataTableToLoad.DefaultView.Sort = "Name";
      for (int i = 0; i < EnumValues.Length; i++)
      {
        // The Enum column holds the typed enum value alongside the raw integer in Id.
        DataTableToLoad.Rows.Add(new Object[] { EnumValues[i], EnumNames[i], EnumDescriptions[i], Enum.Parse(aEnumType, EnumNames[i]) });
      }
      return EnumDataSet;
    }
    /// <summary>
    /// Loads the DataTable of LookupDescriptions from the enum name
    /// </summary>
    /// <param name="aEnumType">Type of Enum</param>
    /// <param name="aIncludedValues">Array of integers that contain the values that will be returned on 2nd column of DataTable. (filtering Enum)</param>
    /// <returns>DataTable ready to assign to DataGrid.DataSource</returns>
    public static DataTable EnumToDataTable(Type aEnumType, Object[] aIncludedValues)
    {
      return EnumSupport.EnumToDataSet(aEnumType, aIncludedValues).Tables[0];
    }
    /// <summary>
    /// Loads the DataSet containing the DataTable of LookupDescriptions from the enum name
    /// </summary>
    /// <param name="aEnumType">Type of Enum</param>
    /// <param name="aIncludedValues">Array of integers that contain the values that will be returned on 2nd column of DataTable. (filtering Enum)</param>
    /// <returns>DataSet ready to assign to DataGrid.DataSource</returns>
    public static DataSet EnumToDataSet(Type aEnumType, Object[] aIncludedValues)
    {
      DataSet EnumDataSet = new DataSet(aEnumType.Name);
      DataTable DataTableToLoad = EnumDataSet.Tables.Add(aEnumType.Name);
      DataColumn PrimaryKeyColumn = new DataColumn("Id", Type.GetType("System.Int32"));
      DataColumn CodeColumn = new DataColumn("Code", Type.GetType("System.String"));
      DataColumn NameColumn = new DataColumn("Name", Type.GetType("System.String"));
      DataTableToLoad.Columns.Add(PrimaryKeyColumn);
      DataTableToLoad.Columns.Add(CodeColumn);
      DataTableToLoad.Columns.Add(NameColumn);
      DataTableToLoad.PrimaryKey = new DataColumn[] { PrimaryKeyColumn };
      DataTableToLoad.DefaultView.Sort = "Name";
      for (int i = 0; i < aIncludedValues.Length; i++)
      {
        // A value with no matching member yields its number as the Code text.
        String CodeValue = Enum.ToObject(aEnumType, aIncludedValues[i]).ToString();
        DataTableToLoad.Rows.Add(new Object[] { aIncludedValues[i], CodeValue, Utils.ConvertToHumanReadable(CodeValue) });
      }
      return EnumDataSet;
    }
    /// <summary>
    /// Returns a "IIF" DataTable Expresion for mapping a filed containing values with human readable values
    /// </summary>
    /// <param name="aEnumType">Type of Enum</param>
    /// <param name="aDataTableFieldName">Field Name where values are</param>
    /// <returns>String of IIF Expression</returns>
    public static String EnumToDataTableExpression(Type aEnumType, String aDataTableFieldName)
    {
      // Builds nested IIFs, e.g. values 0,1,2 named A,B,C give IIF(F=0,'A',IIF(F=1,'B','C')); the
      // last value is the fallback for anything unmatched.
      EnumSupport.CheckIfTypeIsEnum(aEnumType);
      Int32[] EnumValues = (Int32[])Enum.GetValues(aEnumType);
      String[] EnumDescriptions = EnumSupport.ConvertEnumsToHumanReadable(aEnumType);
      return EnumToExpressionRecursive(aDataTableFieldName, EnumValues, EnumDescriptions, 0);
    }

    /// <summary>
    /// Works only for int-based enums; the mask must be of the same enum type as the value.
    /// </summary>
    public static Enum SetFlag(Enum aEnumFlagValue, Enum aBitMaskFlag, bool aIsSet)
    {
      //http://msdn.microsoft.com/en-us/library/cc138362.aspx
      Type EnumValueType = aEnumFlagValue.GetType();
      Int32 EnumValue = (Int32)Enum.ToObject(EnumValueType, aEnumFlagValue);
      Int32 BitmaskValue = (Int32)Enum.ToObject(EnumValueType, aBitMaskFlag);
      if (aIsSet)
      {
        EnumValue |= BitmaskValue;
      }
      else
      {
        EnumValue &= ~BitmaskValue;
      }
      return (Enum)Enum.ToObject(EnumValueType, EnumValue);
    }

    //Recorrido Recursivo para convertir a IIF (Funcion para DataTable)
    private static string EnumToExpressionRecursive(String aDataTableFieldName, Int32[] aValues, String[] aDescriptions, Int32 aIndex)
    {
      string ReturnValue;
      // An enum with no members makes aValues.Length - 1 equal -1, so the else branch indexes -1
      // and throws.
      if (aIndex != aValues.Length - 1)
      {
        // Descriptions are placed inside single quotes unchanged, so a description containing a
        // quote would break the expression.
        ReturnValue = String.Format("IIF({0}={1:D},'{2}',{3})", aDataTableFieldName, aValues[aIndex], aDescriptions[aIndex], EnumToExpressionRecursive(aDataTableFieldName, aValues, aDescriptions, aIndex + 1));
      }
      else
      {
        ReturnValue = String.Format("'{0}'", aDescriptions[aIndex]);
      }
      return ReturnValue;
    }
    public static string ConvertEnumToHumanReadable(Enum aEnumValue)
    {
      // A combined flags value or an undefined number has no matching field, so GetField returns
      // null here.
      FieldInfo EnumRealInfo = aEnumValue.GetType().GetField(aEnumValue.ToString());
      if (EnumRealInfo == null) return Utils.ConvertToHumanReadable(aEnumValue.ToString());
      DescriptionAttribute[] DescriptionAttributeValue = (DescriptionAttribute[])EnumRealInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
      // A Description attribute takes priority; otherwise the member name is converted.
      return DescriptionAttributeValue.Length > 0 ? DescriptionAttributeValue[0].Description : Utils.ConvertToHumanReadable(aEnumValue.ToString());
    }

    public static string[] ConvertEnumsToHumanReadable(Type aEnumType)
    {
      EnumSupport.CheckIfTypeIsEnum(aEnumType);
      string[] EnumDescriptionPropertyValue = Enum.GetNames(aEnumType);
      string[] ReturnValue = new string[EnumDescriptionPropertyValue.Length];

      FieldInfo EnumRealInfo;
      DescriptionAttribute[] DescriptionAttributeValue;
      for (int i = 0; i < EnumDescriptionPropertyValue.Length; i++)
      {
        EnumRealInfo = aEnumType.GetField(EnumDescriptionPropertyValue[i]);
        DescriptionAttributeValue = (DescriptionAttribute[])EnumRealInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
        ReturnValue[i] = DescriptionAttributeValue.Length > 0 ? DescriptionAttributeValue[0].Description : Utils.ConvertToHumanReadable(EnumDescriptionPropertyValue[i].ToString());
      }
      return ReturnValue;
    }

    /// <summary>
    /// Returns the value stored in aValue converted to human readable string
    /// </summary>
    /// <param name="aValue"></param>
    /// <returns></returns>
    public static string EnumToStringWithConversion(Object aValue)
    {
      Type EnumType = aValue.GetType();
      EnumSupport.CheckIfTypeIsEnum(EnumType);
      // An undefined value gives a null name from GetName, so its number is converted instead.
      return Utils.ConvertToHumanReadable(Enum.GetName(EnumType, aValue) ?? aValue.ToString());
    }

    /// <summary>
    /// Loads all values stored in aEnumType converted to human readable string, to be assigned to a DropDownList as DataSource
    /// </summary>
    /// <param name="aEnumType"></param>
    /// <returns></returns>
    public static string[] EnumToStringArrayWithConversion(Type aEnumType)
    {
      // Ignores Description attributes, unlike ConvertEnumsToHumanReadable.
      EnumSupport.CheckIfTypeIsEnum(aEnumType);
      string[] EnumNames = Enum.GetNames(aEnumType);
      for (int i = 0; i < EnumNames.Length; i++)
      {
        EnumNames[i] = Utils.ConvertToHumanReadable(EnumNames[i]);
      }
      return EnumNames;
    }


  }
}
