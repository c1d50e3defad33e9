using System.ComponentModel;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Clause of a generated SQL statement. The readable member name is the clause keyword
	/// (GroupBy gives "Group By"); the join clause has none, as each join entry carries its own.
	/// </summary>
	public enum SqlClauseType
	{
		/// <summary>SELECT.</summary>
		Select,
		/// <summary>INTO.</summary>
		Into,
		/// <summary>FROM.</summary>
		From,
		/// <summary>Joins; each entry starts with its join keyword.</summary>
		[Description("")]
		Join,
		/// <summary>WHERE.</summary>
		Where,
		/// <summary>GROUP BY.</summary>
		GroupBy,
		/// <summary>HAVING.</summary>
		Having,
		/// <summary>ORDER BY.</summary>
		OrderBy
	}
}
