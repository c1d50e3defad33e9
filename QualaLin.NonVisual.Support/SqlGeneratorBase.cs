using System;

namespace QualaLin.NonVisual.Support
{
   /// <summary>SqlGeneratorBase provides an object model facade to an underlying table and database 
   /// providing construction of database independent SqlStatement in string format.
   /// This object is never directly instantiated by developers. Rathr it is instantiated by SqlQuery
   /// </summary>
   public class SqlGeneratorBase
   {
      private string _headerCommentClause;
      private SqlFieldCollection _selectClause;
      private SqlFieldCollection _orderByClause;
      private SqlFieldCollection _groupByClause;
      private SqlClauseCollection _intoClause;
      private SqlClauseCollection _fromClause;
      private SqlClauseCollection _whereClause;
      private SqlClauseCollection _havingClause;
      private SqlJoinClauseCollection _joinClause;
      /// <summary>
      /// Formatting is on by default.
      /// </summary>
      private bool _isFormattedSql = true;
      private SqlParameterCollection _sqlParameters;

      /// <summary>Initialize clauses.</summary>
      void Initialize()
      {
         _sqlParameters = new SqlParameterCollection();
         _selectClause = new SqlFieldCollection(this, SqlClauseType.Select);
         _intoClause = new SqlClauseCollection(this, SqlClauseType.Into);
         _fromClause = new SqlClauseCollection(this, SqlClauseType.From);
         _whereClause = new SqlClauseCollection(this, SqlClauseType.Where);
         _groupByClause = new SqlFieldCollection(this, SqlClauseType.GroupBy);
         _havingClause = new SqlClauseCollection(this, SqlClauseType.Having);
         _orderByClause = new SqlFieldCollection(this, SqlClauseType.OrderBy);
         _joinClause = new SqlJoinClauseCollection(this, SqlClauseType.Join);
      }

      /// <summary>Constructor.</summary>
      public SqlGeneratorBase()
      {
         Initialize();
      }

      /// <summary>Header comment.</summary>
      public string HeaderComment
      {
         get { return _headerCommentClause; }
         // Two line breaks are appended to every value set, so even a null or empty header adds
         // blank lines before the SELECT; the getter returns the value with those breaks included.
         set { _headerCommentClause = value + Environment.NewLine + Environment.NewLine; }
      }

      /// <summary>Select clause.</summary>
      public SqlFieldCollection Select
      {
         get { return _selectClause; }
      }

      /// <summary>Into clause (where data is going).</summary>
      public SqlClauseCollection Into
      {
         get { return _intoClause; }
      }

      /// <summary>From data clause (where data is coming from).</summary>
      public SqlClauseCollection From
      {
         get { return _fromClause; }
      }

      /// <summary>Join to data clause.</summary>
      public SqlJoinClauseCollection Join
      {
         get { return _joinClause; }
      }

      /// <summary>Where clause.</summary>
      public SqlClauseCollection Where
      {
         get { return _whereClause; }
      }

      /// <summary>Group by clause.</summary>
      public SqlFieldCollection GroupBy
      {
         get { return _groupByClause; }
      }

      /// <summary>Where in group by clause.</summary>
      public SqlClauseCollection Having
      {
         get { return _havingClause; }
      }

      /// <summary>Order by clause.</summary>
      public SqlFieldCollection OrderBy
      {
         get { return _orderByClause; }
      }

      /// <summary>Parameters.</summary>
      public SqlParameterCollection Parameters
      {
         get { return _sqlParameters; }
      }

      /// <summary>Whether to return the SQL as it was entered in <see cref="SqlQuery"/>.
      ///  or to mess it up a little to make it pleasing to the eye.</summary>
      public bool IsFormattedSql
      {
         get { return _isFormattedSql; }
         set { _isFormattedSql = value; }
      }

      /// <summary>Overriden to provided SqlStatement as the ToString value of the object.</summary>
      /// <returns>The SqlStatement.</returns>
      public override string ToString()
      {
         // Building the statement happens on every ToString call; nothing is cached.
         return GetSqlStatement();
      }

      /// <summary>Constructs and returns the SQL statement, based on the various clauses defined.</summary>
      /// <returns>The SQL statement based on the query's definition.</returns>
      public string GetSqlStatement()
      {
         return String.Format("{0} {1} {2} {3} {4} {5} {6} {7} {8}",
             _headerCommentClause,
             _selectClause.GetClauseExpression(),
             _intoClause.GetClauseExpression(),
             _fromClause.GetClauseExpression(),
                                  _joinClause.GetClauseExpression(),
             _whereClause.GetClauseExpression(),
             _groupByClause.GetClauseExpression(),
             _havingClause.GetClauseExpression(),
             _orderByClause.GetClauseExpression());
      }
   }
}
