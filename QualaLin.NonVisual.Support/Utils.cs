/*
 * Static helpers for reflection-based loading and creation, string and SQL literal handling, null
 * and DBNull checks, SqlDateTime-precision comparisons, month boundaries, file and folder work,
 * exception unwrapping, DataRow copying and starting external programs. Creation by name flows
 * from CreateInstance through DoCreateInstance: it loads the assembly by file name from
 * AppController.ApplicationCurrentDirectory, resolves the type by full name and passes it to the
 * Activator wrapper. Some failures are logged through AppController.Log and then swallowed or
 * rethrown as ApplicationException. The class has no fields, so calls share no state.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Reflection;
using System.Globalization;
using System.Data.SqlTypes;
using System.Data.SqlClient;
//
using QualaLin.Native.Win32;
//
namespace QualaLin.NonVisual.Support
{
	public static class Utils
	{
		#region Assembly and Type Related Methods

		/// <summary>
		/// After logging, this returns null instead of throwing when loading fails, so callers must
		/// test for null as DoCreateInstance does.
		/// </summary>
		public static Assembly LoadAssemblyFromApplicationCurrentDirectory( string aAssemblyPartialFileName )
		{
			return LoadAssembly( aAssemblyPartialFileName, AppController.ApplicationCurrentDirectory );
		}

		private static Assembly LoadAssembly( string aAssemblyPartialFileName, string aAssemblyDirectory )
		{
			try
			{
				return Assembly.LoadFrom( Path.Combine( aAssemblyDirectory, aAssemblyPartialFileName ) );
			}
			catch( Exception ex )
			{
				AppController.Log.WriteException( ex );
				if( ex is ReflectionTypeLoadException )
				{
					Exception[] aExceptions = ( ( ReflectionTypeLoadException ) ex ).LoaderExceptions;
					foreach( Exception e in aExceptions )
					{
						AppController.Log.WriteException( e );
					}
				}
				return null; // return null to indicate errors
			}
		}

		/// <summary>
		/// Unlike LoadAssembly, this never returns null. Loader exceptions are logged and an
		/// ApplicationException naming the assembly's CodeBase is thrown, which stops
		/// GetAllBootstrappers; other exceptions pass through unlogged.
		/// </summary>
		public static Type[] LoadTypesFromAssembly( Assembly aAssembly )
		{
			try
			{
				return aAssembly.GetTypes();
			}
			catch( ReflectionTypeLoadException ex )
			{
				foreach( Exception exception in ex.LoaderExceptions )
				{
					AppController.Log.WriteException( exception );
				}
				throw new ApplicationException( string.Format( "Could not load types from Assembly {0}. Refer to the log file for more info.", aAssembly.CodeBase ) );
			}
		}

		internal static T CreateRemotableObjectProxy<T>( Uri aRemoteObjectBaseAddress, string aRegisteredTaskToken )
		{
			// The URL is the base address text followed directly by the token with nothing between
			// them, so the base must carry any trailing separator.
			return ( T ) Activator.GetObject( typeof( T ), string.Format( "{0}{1}", aRemoteObjectBaseAddress, aRegisteredTaskToken ) );
		}

		public static T CreateInstance<T>( string aAssemblyPartialFileName, string aFullyQualifiedClassName )
		{
			return ( T ) DoCreateInstance( aAssemblyPartialFileName, aFullyQualifiedClassName, null );
		}

		public static object CreateInstance( string aAssemblyPartialFileName, string aFullyQualifiedClassName )
		{
			return DoCreateInstance( aAssemblyPartialFileName, aFullyQualifiedClassName, null );
		}

		public static object CreateInstance( string aAssemblyPartialFileName, string aFullyQualifiedClassName, object[] aArguments )
		{
			return DoCreateInstance( aAssemblyPartialFileName, aFullyQualifiedClassName, aArguments );
		}

		/// <summary>
		/// A missing assembly or type becomes an ApplicationException naming both, because the
		/// assembly loader and Assembly.GetType signal failure with null.
		/// </summary>
		private static object DoCreateInstance( string aAssemblyPartialFileName, string aFullyQualifiedClassName, object[] aArguments )
		{
			var assembly = LoadAssemblyFromApplicationCurrentDirectory( aAssemblyPartialFileName );
			if( null == assembly ) throw new ApplicationException( string.Format( "Can not load assembly '{0}' for type '{1}'.", aAssemblyPartialFileName, aFullyQualifiedClassName ) );

			var type = assembly.GetType( aFullyQualifiedClassName );
			if( null == type ) throw new ApplicationException( string.Format( "Can not find class '{0}' in assembly '{1}'.", aFullyQualifiedClassName, aAssemblyPartialFileName ) );

			return CreateInstance( type, aArguments );
		}

		public static object CreateInstance( Type aType )
		{
			return CreateInstance( aType, ( object[] ) null );
		}

		public static object CreateInstance( Type aType, params object[] aArguments )
		{
			try
			{
				return Activator.CreateInstance( aType, aArguments );
			}
			catch( TargetInvocationException invocationException )
			{
				// A constructor that throws arrives wrapped in TargetInvocationException, so the
				// innermost exception is thrown instead to show the real cause; a wrapper without
				// an inner one is rethrown unchanged.
				if( null != invocationException.InnerException )
					throw GetMostInnerException( invocationException );
				else
					throw;
			}
		}

		#endregion

		#region String Handling Methods

		/// <summary>
		/// Returns the field after delimiter number aFirstDelimiterNumber (0 means the text before
		/// the first delimiter), up to the next delimiter or the end. For a,b,c and ',' the results
		/// are a for 0, b for 1, c for 2 and null for 3. Text with no delimiter gives null even for
		/// 0.
		/// </summary>
		public static string GetStringBetweenTwoDelimiters( string aString, int aFirstDelimiterNumber, char aDelimiter )
		{
			if( aFirstDelimiterNumber < 0 || aString == null ) throw new ApplicationException( "Invalid arguments." );
			int delimiterCounter = 0;
			int startIndex = 0;
			for( int i = 0; i < aString.Length; i++ )
			{
				if( aString[ i ] == aDelimiter )
				{
					if( delimiterCounter == aFirstDelimiterNumber )
						return aString.Substring( startIndex, i - startIndex ); // found the second delimiter, return right away
					else if( aFirstDelimiterNumber > delimiterCounter )
					{
						delimiterCounter++;
						// startIndex moves past the delimiter that completes the count; for 0 it
						// stays at the start of the string.
						if( delimiterCounter == aFirstDelimiterNumber )
							startIndex = i + 1; // found the first delimiter
					}
				}
			}

			// at this point, either the aFirstDelimiterNumber is not found or we found the first and second last delimiters
			// return the last bits if aFirstDelimiterNumber was found
			if( delimiterCounter == aFirstDelimiterNumber && delimiterCounter > 0 ) return aString.Substring( startIndex );

			// otherwise return null
			return null;
		}

		public static string GetRepeatedString( string aStringToRepeat, int aCount )
		{
			StringBuilder s = new StringBuilder();
			for( int i = 0; i < aCount; i++ )
				s.Append( aStringToRepeat );
			return s.ToString();
		}

		/// <summary>
		/// Rounds first with decimal's default to-even rounding, then formats with
		/// aMinimumNumberOfDecimals forced digits and the rest optional. With 2 and 4, 3.14159
		/// gives 3.1416 and 2.5 gives 2.50. A maximum below the minimum makes new string throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public static string GetFormattedNumberWithRounding( decimal aNumber, int aMinimumNumberOfDecimals, int aMaximumNumberOfDecimals )
		{
			decimal roundedNumber = Math.Round( aNumber, aMaximumNumberOfDecimals );
			string format = "0." + new string( '0', aMinimumNumberOfDecimals ) + new string( '#', aMaximumNumberOfDecimals - aMinimumNumberOfDecimals );
			return roundedNumber.ToString( format );
		}

		/// <summary>
		/// Walks backwards so inserted spaces do not shift positions still to be checked. It puts a
		/// space before each capital and before the first digit of a digit run, never before the
		/// first character: LineItem12Count becomes Line Item 12 Count, and OrderID becomes Order I
		/// D.
		/// </summary>
		public static string ConvertToHumanReadable( string aValue )
		{
			string result = aValue;
			for( int i = aValue.Length - 1; i > 0; i-- )
			{
				// At index 1 the previous character is treated as a non-digit, so 12 becomes 1 2.
				bool prevCharIsDigit = i > 1 ? Char.IsDigit( result, i - 1 ) : false;
				if( Char.IsUpper( result, i ) || ( Char.IsDigit( result, i ) && ! prevCharIsDigit ) )
					result = result.Insert( i, " " );
			}
			return result;
		}

		/// <summary>
		/// Extracts the message after the ---&gt; marker. It finds the first ':' from five
		/// characters past the marker, skips it and one more character, and reads up to the next
		/// newline. Outer ---&gt; Inner: Bad input, then a newline, gives Bad input; if any marker
		/// is missing the input is returned whole.
		/// </summary>
		public static string ConvertSoapErrorToHumanReadable( string aSoapErrorMessage )
		{
			string result = aSoapErrorMessage;

			int returnValue = result.IndexOf( "--->" );
			if( returnValue == -1 )
				return result;

			returnValue = result.IndexOf( ':', returnValue + 5 );
			if( returnValue == -1 )
				return result;
			
			returnValue += 2; // skip the ':' + trailing 'space' char

			int returnValue2 = result.IndexOf( '\n', returnValue + 1 );
			if( returnValue2 == -1 )
				return result;

			result = result.Substring( returnValue, returnValue2 - returnValue );
			return result;
		}

		/// <summary>
		/// NumberStyles.Number with the current culture accepts signs, group separators, a decimal
		/// point and surrounding whitespace, but no exponent or currency symbol, so 1e5 is false.
		/// </summary>
		public static bool IsNumeric( string aString )
		{
			double result = 0;
			return double.TryParse( aString, NumberStyles.Number, NumberFormatInfo.CurrentInfo, out result );
		}

		/// <summary>
		/// Parses with the current culture and allows whitespace; null and every parse failure are
		/// caught and reported as false.
		/// </summary>
		public static bool IsDateTime( string aString )
		{
			try
			{
				/* DateTime.Parse throws either an:
				 * 
				 *  ArgumentException
				 * 
				 * or
				 * 
				 *  FormatException
				 * 
				 * if the specified string is not a valid date and time. To test the potential return value of a date and time successfully, use the TryParse or TryParseExact method.
				*/
				DateTime.Parse( aString, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces );
				return true;
			}
			catch
			{
				return false;
			}
		}

		#endregion

		#region Date Time Methods

		/// <summary>
		/// Checks to see if the given aDateTime is equal to this SqlDateTime instance.
		/// After being converted to this SqlDateTime instance, this DateTime loses one un-useable
		/// precision in its last decimal. I do not have any idea why it is doing that but this
		/// behavior is unwanted so I've included this method. The other IEquals is inherited from
		/// the DateTime class so if you will use it as is on SqlDateTime, you might not be able
		/// to detect some changes at all. Use this method tuncate the second DateTime to the equivalent
		/// precision of the SqlDateTime after conversion which tackles the said inherent weakness of 
		/// the SqlDateTime.
		/// </summary>
		/// <param name="aDateTime">The DateTime value to compare with this SqlDateTime's value.</param>
		/// <returns>If at least the 7th decimal of this DateTime value is not truncated, the result of 
		/// this method is true otherwise false. If the null SqlDateTime is compared to any value, the
		/// result is false.</returns>
		public static bool IsEqualUsingSqlDateTimes( SqlDateTime aSqlDateTime, DateTime aDateTime )
		{
			if( aSqlDateTime.IsNull )
				return false;
			else
			{
				// Converting through SqlDateTime rounds aDateTime to 1/300-second ticks, the
				// precision of the stored value; a DateTime outside SqlDateTime's range throws
				// SqlTypeException here.
				SqlDateTime anotherSqlDateTime = new SqlDateTime( aDateTime );
				return aSqlDateTime.Value == anotherSqlDateTime.Value;
			}
		}

		public static bool IsEqualUsingSqlDateTimes( DateTime? aDateTime1, DateTime? aDateTime2 )
		{
			// If either side is null, the result is true only when both are null.
			if( !aDateTime1.HasValue || !aDateTime2.HasValue )
				return aDateTime1.Equals( aDateTime2 );
			else
			{
				// Both sides are rounded to SqlDateTime ticks, so 12:00:00.002 and 12:00:00.004
				// compare equal because each rounds to the same 1/300 second.
				return Utils.RoundForSqlDateTime( aDateTime1.Value ) == Utils.RoundForSqlDateTime( aDateTime2.Value );
			}
		}

		public static DateTime RoundForSqlDateTime( DateTime aDateTime )
		{
			SqlDateTime sqlDateTime = new SqlDateTime( aDateTime );
			return sqlDateTime.Value;
		}

		public static bool IsNullOrDbNull( object aValue )
		{
			return aValue == null || aValue == DBNull.Value;
		}

		public static bool IsNullableType( Type aType )
		{
			return aType.IsGenericType && aType.GetGenericTypeDefinition().Equals( typeof( Nullable< > ) );
		}

		public static bool IsNullLike( object aValue )
		{
			if( IsNullOrDbNull( aValue ) )
				return true;
			else
			{
				// Only a real string can count as blank: empty or whitespace-only text is
				// null-like, while other types are null-like only when null or DBNull.
				if( aValue.GetType() == typeof( string ) && ( ( string ) aValue ).Trim() == string.Empty )
					return true;
				else
					return false;
			}
		}

		public static T CastAs<T>( object aValue )
		{
			// Null and DBNull give default(T), for example 0 for int; other values are cast
			// directly, so a boxed int requested as long throws InvalidCastException.
			return IsNullOrDbNull( aValue ) ? default( T ) : ( T ) aValue;
		}

		public static string CastAsString( object aValue )
		{
			// A non-string value throws InvalidCastException instead of being converted.
			return IsNullOrDbNull( aValue ) ? string.Empty : ( string ) aValue;
		}

		public static object GetValueOrDbNull( object aValue )
		{
			return GetValueOrDefault( aValue, DBNull.Value );
		}

		public static object GetValueOrDefault( object aValue, object aDefaultValue )
		{
			return IsNullOrDbNull( aValue ) ? aDefaultValue : aValue;
		}
		#endregion

		#region String Handling Methods

		public static string ConvertToTitleCase( string aString )
		{
			CultureInfo cultureInfo = CultureInfo.CurrentCulture;
			TextInfo textInfo = cultureInfo.TextInfo;
			// Lower-casing first matters because ToTitleCase leaves all-capital words unchanged;
			// ORDER TOTAL thus becomes Order Total.
			return textInfo.ToTitleCase( aString.ToLower( cultureInfo ) );
		}

		public static string IsNull( string aString, string aReplaceString )
		{
			return aString == null ? aReplaceString : aString;
		}

		public static string IsStringEmpty( string aString, string aReplaceString )
		{
			return aString == string.Empty ? aReplaceString : aString;
		}

		public static string FixSingleQuoteForSql( string aString )
		{
			// Doubles each single quote so the text can sit inside a SQL literal, so it's becomes
			// it''s; a null string throws.
			return aString.Replace( "'", "''" );
		}

		public static string FixSingleQuoteForSql( object aString )
		{
			// Convert.ToString turns null into an empty string, so unlike the string overload this
			// one accepts null.
			return Convert.ToString( aString ).Replace( "'", "''" );
		}

		public static string SurroundWithSingleQuotes( string aString )
		{
			return "'" + aString + "'";
		}

		public static string SurroundWithSingleQuotesForSql( string aString )
		{
			return "'" + FixSingleQuoteForSql( aString ) + "'";
		}

		/// <summary>
		/// Joins the quoted, escaped values with a comma and space, so 1 and it's give '1',
		/// 'it''s'; a null element throws when ToString is called.
		/// </summary>
		public static string SurroundWithSingleQuotesForSql( object[] aValues )
		{
			StringBuilder stringBuilder = new StringBuilder();
			foreach( object value in aValues )
			{
				if( stringBuilder.Length > 0 )
					stringBuilder.Append( ", " );
				stringBuilder.Append( SurroundWithSingleQuotesForSql( value.ToString() ) );
			}
			return stringBuilder.ToString();
		}
		#endregion

		#region File and Directory Handling Methods

		public static string EnsureFolderExists( string aFolderPath )
		{
			if( ! System.IO.Directory.Exists( aFolderPath ) )
				System.IO.Directory.CreateDirectory( aFolderPath );
			return aFolderPath;
		}

		/// <summary>
		/// Returns only files directly in the folder. Any failure is rethrown as
		/// ApplicationException with the path appended, and the original exception is not kept as
		/// inner exception.
		/// </summary>
		public static FileInfo[] GetAllFilesInDirectory( string aPath )
		{
			try
			{
				DirectoryInfo dir = new DirectoryInfo( aPath );
				return dir.GetFiles();
			}
			catch( Exception e )
			{
				// capture the message and throw with info about the folder we were working on
				throw new ApplicationException( string.Format( "{0}{1}Path: {2}", e.Message, Environment.NewLine, aPath ) );
			}
		}

		public static void EmptyFolder( string aFolderPath )
		{
			FileInfo[] allFiles = GetAllFilesInDirectory( aFolderPath );
			for( int i = 0; i < allFiles.Length; i++ )
			{
				// Clearing attributes lets read-only files be deleted. Subfolders are left alone,
				// and a failure stops the loop with earlier files already gone.
				allFiles[ i ].Attributes = FileAttributes.Normal;
				allFiles[ i ].Delete();
			}
		}

		public static void DeleteDirectory( string aDirectoryName, bool aIsDeleteSubDirectories )
		{
			// A missing folder is a no-op; a non-empty folder with aIsDeleteSubDirectories false
			// throws IOException.
			if( Directory.Exists( aDirectoryName ) )
				Directory.Delete( aDirectoryName, aIsDeleteSubDirectories );
		}

		public static void DeleteDirectoryWithoutException( string aDirectoryName, bool aIsDeleteSubDirectories )
		{
			try
			{
				if( Directory.Exists( aDirectoryName ) )
					Directory.Delete( aDirectoryName, aIsDeleteSubDirectories );
			}
			catch( Exception ex )
			{
				AppController.Log.WriteException( ex );
			}
		}

		public static void DeleteFile( string aFileName )
		{
			if( File.Exists( aFileName ) )
				File.Delete( aFileName );
		}

		public static void DeleteFiles( string aFolder, string aSearchPattern )
		{
			string[] aFiles = Directory.GetFiles( aFolder, aSearchPattern );
			foreach( string aFile in aFiles ) DeleteFile( aFile );
		}


		public static void DeleteFileWithoutException( string aFileName )
		{
			try
			{
				if( File.Exists( aFileName ) )
					File.Delete( aFileName );
			}
			catch( Exception ex )
			{
				AppController.Log.WriteException( ex );
			}
		}

		#endregion

		#region "DateTime Management"

		//NOTE: if you don't know how to select the end of month date and don't have a field containing
		// end of month dates and need to query for the end of month date, use the following:
		// SELECT DATEADD( day, -1, DATEADD( month, DATEDIFF( month, 0, @Date ) + 1, 0 ) ) AS EndOfMonthDate

		public static DateTime StripMilliseconds( DateTime aDateTime )
		{
			// Rebuilding from components drops every sub-second tick and resets Kind to
			// Unspecified.
			return new DateTime( aDateTime.Year, aDateTime.Month, aDateTime.Day, aDateTime.Hour, aDateTime.Minute, aDateTime.Second );
		}

		public static DateTime ConvertToEndOfMonthDate( DateTime aDate )
		{
			return ConvertToEndOfMonthDate( aDate.Year, aDate.Month );
		}

		public static DateTime ConvertToEndOfMonthDate( int aYear, int aMonth )
		{
			// GetDaysInMonth supplies the last day, for example 29 for February of a leap year;
			// the time is midnight.
			return new DateTime( aYear, aMonth, CultureInfo.InvariantCulture.Calendar.GetDaysInMonth( aYear, aMonth ) );
		}

		public static DateTime ConvertToEndOfMonthDateTime( DateTime aDate )
		{
			return ConvertToEndOfMonthDateTime( aDate.Year, aDate.Month );
		}

		public static DateTime ConvertToEndOfMonthDateTime( int aYear, int aMonth )
		{
			// The result is 23:59:59 with no fraction, so a time such as 23:59:59.5 on that day
			// falls after it. The start-of-next-month methods give the following midnight as an
			// exclusive bound.
			return new DateTime( aYear, aMonth, CultureInfo.InvariantCulture.Calendar.GetDaysInMonth( aYear, aMonth ), 23, 59, 59 );
		}

		public static DateTime ConvertToStartOfNextMonthDate( DateTime aDate )
		{
			return ConvertToStartOfNextMonthDate( aDate.Year, aDate.Month );
		}

		public static DateTime ConvertToStartOfNextMonthDate( int aYear, int aMonth )
		{
			return new DateTime( aYear, aMonth, 1 ).AddMonths( 1 );
		}

		public static DateTime ConvertToStartOfNextMonthDateTime( DateTime aDate )
		{
			return ConvertToStartOfNextMonthDateTime( aDate.Year, aDate.Month );
		}

		public static DateTime ConvertToStartOfNextMonthDateTime( int aYear, int aMonth )
		{
			return new DateTime( aYear, aMonth, 1 ).AddMonths( 1 );
		}

		#endregion

		public static decimal ConvertToDecimalWithoutException( string aSourceValue )
		{
			decimal result;
			// Parses with the current culture; null or invalid text yields 0, which cannot be told
			// apart from a real zero.
			if( decimal.TryParse( aSourceValue, out result ) )
				return result;
			else
				return new decimal( 0 );
		}

		public static string GetFullExceptionMessage( Exception aException )
		{
			// Recurses through InnerException and puts each inner message on its own line with a
			// two-space indent that does not grow with depth.
			return aException.Message + ( aException.InnerException == null ? string.Empty : string.Format( "{0}  {1}", Environment.NewLine, GetFullExceptionMessage( aException.InnerException ) ) );
		}

		public static Exception GetMostInnerException( Exception aException )
		{
			if( aException != null )
			{
				while( aException.InnerException != null )
					aException = aException.InnerException;
			}
			return aException;
		}

		public static Exception TransformException( Exception aException )
		{
			if( aException is SqlException )
			{
				// make the error message more user friendly in the case of a SQL Login Failed error
				SqlException sqlException = ( SqlException ) aException;
				// Only the SQL login failure identified by this class and number is replaced, by
				// an ApplicationException that adds guidance to the message; every other exception
				// is returned unchanged.
				if( sqlException.Class == 14 && sqlException.Number == 18456 ) // SQL Login Failed
					return new ApplicationException( string.Format( "{0}{1}It is most likely caused by the user not being a member of the DealInsightUsers security group.{1}{1}Please contact MIS to resolve this issue.", sqlException.Message, Environment.NewLine ) );
				else
					return aException;
			}
			else
				return aException;
		}

		/// <summary>
		/// Copies values by column name from source to destination. Destination columns that are
		/// auto-increment, unique or computed are skipped, and names absent from the source keep
		/// their values.
		/// </summary>
		public static void CopyDataRowContent( DataRow aSourceDataRow, DataRow aDestinationDataRow )
		{
			// BeginEdit, with EndEdit in finally, groups the changes into one edit and ends it
			// even if an assignment throws.
			aDestinationDataRow.BeginEdit();
			try
			{
				DataColumn matchingSourceColumn;
				for( int i = 0; i < aDestinationDataRow.Table.Columns.Count; i++ )
				{
					DataColumn destinationColumn = aDestinationDataRow.Table.Columns[ i ];
					if( destinationColumn.AutoIncrement || destinationColumn.Unique || !string.IsNullOrEmpty( destinationColumn.Expression ) )
						continue;

					matchingSourceColumn = aSourceDataRow.Table.Columns[ destinationColumn.ColumnName ];
					if( null != matchingSourceColumn )
					{
						if( destinationColumn.ReadOnly )
						{
							// A read-only column is unlocked just for the assignment and then
							// locked again, which changes the column for the whole table
							// meanwhile.
							destinationColumn.ReadOnly = false;
							aDestinationDataRow[ destinationColumn ] = aSourceDataRow[ matchingSourceColumn ];
							destinationColumn.ReadOnly = true;
						}
						else
							aDestinationDataRow[ destinationColumn ] = aSourceDataRow[ matchingSourceColumn ];
					}
				}
			}
			finally
			{
				aDestinationDataRow.EndEdit();
			}
		}

		public static void RunGarbageCollector()
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
		}

		public static void OpenFile( string aFilePath, bool aIsRunSynchronously )
		{
			string folder = Path.GetDirectoryName( aFilePath );
			string fileName = Path.GetFileName( aFilePath );
			if( aIsRunSynchronously )
				ProcessLauncher.RunSynchronously( folder, fileName, null, null );
			else
				ProcessLauncher.RunAsynchronously( folder, fileName, null );
		}

		public static void OpenWordFile( string aFilePath, bool aIsRunSynchronously )
		{
			string folder = Path.GetDirectoryName( aFilePath );
			// Only the file name goes into the quoted argument, unlike OpenHtmlFile, which passes
			// the full path; the folder is handed over separately.
			string command = string.Format( " /m /n /q \"{0}\"", Path.GetFileName( aFilePath ) );
			if( aIsRunSynchronously )
				ProcessLauncher.RunSynchronously( folder, "WINWORD", command, null );
			else
				ProcessLauncher.RunAsynchronously( folder, "WINWORD", command );
		}

		public static void OpenHtmlFile( string aFilePath, bool aIsRunSynchronously )
		{
			string folder = Path.GetDirectoryName( aFilePath );
			string command = string.Format( "\"{0}\"", Path.GetFullPath( aFilePath ) );
			if( aIsRunSynchronously )
				ProcessLauncher.RunSynchronously( folder, "IEXPLORE", command, null );
			else
				ProcessLauncher.RunAsynchronously( folder, "IEXPLORE", command );
		}

		public static void OpenExcelFile( string aFilePath )
		{
			OpenExcelFile( aFilePath, true );
		}

		public static void OpenExcelFile( string aFilePath, bool aIsRunSynchronously )
		{
			OpenExcelFile( aFilePath, aIsRunSynchronously, false );
		}

		public static void OpenExcelFile( string aFilePath, bool aIsRunSynchronously, bool aIsOpenReadOnly )
		{
			string folder = Path.GetDirectoryName( aFilePath );
			// The read-only switch is inserted only when requested, otherwise its slot stays
			// empty. The shorter overloads default to synchronous and not read-only.
			string command = string.Format( " /e {0} \"{1}\"", aIsOpenReadOnly ? "/r" : "", Path.GetFileName( aFilePath ) );
			if( aIsRunSynchronously )
				ProcessLauncher.RunSynchronously( folder, "EXCEL", command, null );
			else
				ProcessLauncher.RunAsynchronously( folder, "EXCEL", command );
		}

		public static void OpenWindowsExplorer( string aFolderPath )
		{
			// the Directory.GetDirectoryName will just remove the last directory not meant to be created so we add a fake one
			ProcessLauncher.RunAsynchronously( null, "EXPLORER", Path.GetDirectoryName( aFolderPath + "\\" ) );
		}

	}
}
