/*
 * Holds the expressions of one SQL clause as strings and renders them as clause text for its
 * owning generator. A clause has either plain entries or, through DoAdd, a single nested generator
 * with an alias. GetClauseExpression builds the text using the owner's IsFormattedSql flag and
 * Parameters.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using System.ComponentModel;

namespace QualaLin.NonVisual.Support
{

	public abstract class SqlClauseCollectionBase : StringCollection
	{
		private SqlClauseType _sqlClauseType;
		private SqlGeneratorBase _sqlGenerator;
		private SqlGeneratorBase _nestedSqlGenerator;
		private string _nestedSqlGeneratorAlias;

		public SqlClauseCollectionBase( SqlGeneratorBase aSqlGenerator, SqlClauseType aSqlClauseType )
		{
			_sqlClauseType = aSqlClauseType;
			_sqlGenerator = aSqlGenerator;
		}

		/// <summary>
		/// GetClauseExpression lets a comment through only in this exact newline-and-dashes shape,
		/// so the two must change together.
		/// </summary>
		public void AddComment( string aComment )
		{
			// The comment is added as a clause entry; in WHERE-style clauses it is emitted as is,
			// without brackets or AND.
			Add( string.Format( "{0}-- " + aComment + " --{0}", Environment.NewLine ) );
		}

		/// <summary>
		/// Allowed once and only on an empty clause; a second call, or a call after any Add, throws
		/// ApplicationException.
		/// </summary>
		protected void DoAdd( SqlGeneratorBase aNestedGenerator, string aAlias )
		{
			if( _nestedSqlGenerator == null && ! HasClauseExpression )
			{
				_nestedSqlGenerator = aNestedGenerator;
				_nestedSqlGeneratorAlias = aAlias;
			}
			else
				throw new ApplicationException( "Nested generators are only supported when you have not specified any existing clauses or another nested generator." );
		}

		public bool HasClauseExpression
		{
			get
			{
				return Count > 0 || _nestedSqlGenerator != null;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public new void AddRange( string[] value )
		{
			throw new ApplicationException( "Use a variant of Add() method instead." );
		}

		/// <summary>
		/// Returns empty for a clause with nothing in it. Otherwise it fills the builder from
		/// InitializeClause with either the nested statement as ( ... ) AS alias or the entries,
		/// adds a closing newline and passes the builder to UpdateParameterValues.
		/// </summary>
		public string GetClauseExpression()
		{
			if( ! HasClauseExpression )
				return string.Empty;

			StringBuilder stringBuilder = SqlGeneratorSupport.InitializeClause( _sqlClauseType, _sqlGenerator.IsFormattedSql );
			bool isFirstClause = true;
			if( _nestedSqlGenerator != null )
			{
				stringBuilder.Append( "(" + Environment.NewLine + Environment.NewLine );
				stringBuilder.Append( _nestedSqlGenerator.GetSqlStatement() );
				stringBuilder.Append( Environment.NewLine + ") AS " );
				stringBuilder.Append( _nestedSqlGeneratorAlias );
			}
			else
			{
				foreach( string expression in this )
				{
					// FROM, JOIN and INTO entries are joined by newlines; comments are written as they
					// are; all other entries are bracketed and joined with AND.
					if( _sqlClauseType == SqlClauseType.From || _sqlClauseType == SqlClauseType.Join || _sqlClauseType == SqlClauseType.Into )
					{
						if( ! isFirstClause )
							stringBuilder.Append( Environment.NewLine );
						stringBuilder.Append( expression );
					}
					else if( expression.StartsWith( Environment.NewLine + "-- ", StringComparison.Ordinal ) && expression.EndsWith( " --" + Environment.NewLine, StringComparison.Ordinal ) )
					{
						stringBuilder.Append( expression );
						// Because isFirstClause is skipped here, a leading comment does not give
						// the first real entry an AND prefix.
						continue;
					}
					else
					{
						// For entries a = 1 and b = 2 this yields ( a = 1 ) followed by AND, a
						// newline, then ( b = 2 ).
						if( ! isFirstClause )
							stringBuilder.Append( " AND " + Environment.NewLine );
						stringBuilder.Append( "( " );
						stringBuilder.Append( expression );
						stringBuilder.Append( " ) " );
					}
					isFirstClause = false;
				}
			}
			stringBuilder.Append( Environment.NewLine );
			SqlGeneratorSupport.UpdateParameterValues( stringBuilder, _sqlGenerator.Parameters );
			return stringBuilder.ToString();
		}
	}
}
