/*
 * Holds the settings of one database command parameter as public fields: name, value, type, size,
 * precision, scale, direction, source column and row version. The constructors that take a value
 * derive the source column from the name, while the two without a value leave Value null and take
 * the source column directly.
 */
using System.Data;

namespace QualaLin.NonVisual.Support
{
	public class DataParameter
	{
		public string ParameterName;
		public object Value;
		public ParameterDirection Direction;
		public DbType DbType;
		public int Size;
		public byte Precision;
		public byte Scale;
		public string SourceColumn;
		public DataRowVersion SourceVersion;

		public DataParameter
			(
			string aParameterName,
			DbType aDbType,
			object aValue,
			int aSize,
			byte aPrecision, 
			byte aScale,
			ParameterDirection aDirection
			)
		{
			ParameterName = aParameterName;
			DbType = aDbType;
			Value = aValue;
			Size = aSize;
			Precision = aPrecision;
			Scale = aScale;
			Direction = aDirection;
			SourceVersion = DataRowVersion.Default;
			// A name such as "@Id" gives the source column "Id"; a name without a leading '@'
			// gives null, and an empty or null name throws.
			SourceColumn = aParameterName[0] == '@' ? aParameterName.Substring(1) : null;
		}

		public DataParameter(string aParameterName, object aValue)
		{
			// This constructor only assumes that the parameters in a stored procedure
			// have the same name as the table/view field (minus the '@' char).
			ParameterName = aParameterName;
			// The value is stored as its string form and typed as DbType.String with size 0, so a
			// null value throws here.
			Value = aValue.ToString();
			DbType = DbType.String;
			Size = 0;
			Precision = 0;
			Scale = 0;
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Default;
			SourceColumn = aParameterName[0] == '@' ? aParameterName.Substring(1) : null;
		}

		public DataParameter
			(
			string aParameterName,
			DbType aDbType,
			int aSize,
			byte aPrecision, 
			byte aScale,
			ParameterDirection aDirection,
			string aSourceColumn,
			DataRowVersion aSourceVersion
			)
		{
			ParameterName = aParameterName;
			DbType = aDbType;
			// Value stays null; the parameter is described only by its type, size, direction,
			// source column and row version.
			Value = null;
			Size = aSize;
			Precision = aPrecision;
			Scale = aScale;
			Direction = aDirection;
			SourceVersion = aSourceVersion;
			SourceColumn = aSourceColumn;
		}
		
		public DataParameter
			(
			string aParameterName,
			DbType aDbType,
			int aSize,
			byte aPrecision, 
			byte aScale,
			ParameterDirection aDirection,
			string aSourceColumn
			)
		{
			ParameterName = aParameterName;
			DbType = aDbType;
			Value = null;
			Size = aSize;
			Precision = aPrecision;
			Scale = aScale;
			Direction = aDirection;
			SourceVersion = DataRowVersion.Default;
			SourceColumn = aSourceColumn;
		}
	}
}
