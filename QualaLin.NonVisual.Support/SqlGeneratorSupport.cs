using System;
using System.Text;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	///	Encapsulates support methods needed by query builders
	///	</summary>
	public class SqlGeneratorSupport
	{
		/// <summary>
		///	Initialize a string builder with a new line and a type label for a
		///	clause type (e.g., WHERE), optionally provide a news and comments clause
		///	descriptions
		/// </summary>
		/// <remarks>
		///	Application is responsible for adding a newline character to the end
		///	of the builder if it wants more clauses added omre than 1 in a line
		///	</remarks>
		/// <param name="aSqlClauseType"></param>
		/// <param name="aIsIncludeComments"></param>
		/// <returns></returns>
		public static System.Text.StringBuilder InitializeClause(SqlClauseType aSqlClauseType, bool aIsIncludeComments)
		{
			System.Text.StringBuilder vClauseList = new StringBuilder();

			// The enum member's readable name becomes the clause keyword, for example WHERE.
			string vClauseName = EnumSupport.ConvertEnumToHumanReadable(aSqlClauseType);

			if (aIsIncludeComments)
			{
				vClauseList.Append(Environment.NewLine);
				vClauseList.Append("------- ");
				vClauseList.Append(vClauseName);
				vClauseList.Append(" Clause -------" + Environment.NewLine + Environment.NewLine);
			}

			// The keyword is always followed by a newline, so callers append clause items on new
			// lines.
			vClauseList.Append(vClauseName);
			vClauseList.Append(Environment.NewLine);

			return vClauseList;
		}

		/// <summary>
		///	Replace all parameter place holder tokens with the values in the 
		///	parameters collections
		/// </summary>
		/// <param name="aClauseList"></param>
		/// <param name="aParameters"></param>
		public static void UpdateParameterValues(StringBuilder aClauseList, SqlParameterCollection aParameters)
		{
			// This is plain text replacement in enumeration order; a parameter token that is a
			// prefix of another can replace part of the longer one.
			foreach (string vParameter in aParameters)
				aClauseList.Replace(vParameter, aParameters[vParameter]);
		}
	}
}
