namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Join kind of a SqlJoinClauseCollection entry; the readable member name is the SQL keyword
	/// (InnerJoin gives "Inner Join").
	/// </summary>
	public enum SqlJoinType
	{
		/// <summary>INNER JOIN.</summary>
		InnerJoin,
		/// <summary>LEFT OUTER JOIN.</summary>
		LeftOuterJoin,
		/// <summary>RIGHT OUTER JOIN.</summary>
		RightOuterJoin,
		/// <summary>FULL OUTER JOIN.</summary>
		FullOuterJoin,
		/// <summary>CROSS JOIN.</summary>
		CrossJoin
	}
}
