using System;
using System.Text;
using System.Collections.Specialized;

namespace QualaLin.NonVisual.Support
{
    /// <summary>
    /// Provides a mechanism to manage a collection of SQL field names or field expressions. This 
    /// includes arithemetic operations on fields.
    /// </summary>
    public class SqlFieldCollection : NameValueCollection
    {
        private SqlClauseType _sqlClauseType;
        private SqlGeneratorBase _sqlGenerator;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="aSqlGenerator">SqlGeneratorBase object which owns 
        /// the SqlFieldCollection object.</param>
        /// <param name="aSqlClauseType">SqlClauseType object on type of SQL Clause</param>
        public SqlFieldCollection(SqlGeneratorBase aSqlGenerator, SqlClauseType aSqlClauseType)
        {
            this._sqlClauseType = aSqlClauseType;
            this._sqlGenerator = aSqlGenerator;
        }

        /// <summary>
        /// Adds an array of expressions to the SqlValueCollection without an alias
        /// </summary>
        /// <param name="aFieldExpression">The expression to add.</param>
        public void Add(string[] aFieldExpression)
        {
            foreach (string expression in aFieldExpression)
            {
                this.Add(expression, null);
            }
        }

        /// <summary>
        /// Adds an expression to the SqlValueCollection without an alias
        /// </summary>
        /// <param name="aFieldExpression">The expression to add.</param>
        public void Add(string aFieldExpression)
        {
            this.Add(aFieldExpression, null);
        }

        /// <summary>
        /// Adds an expression to the SqlValueCollection with an alias
        /// </summary>
        /// <param name="aFieldExpression">The expression to add.</param>
        /// <param name="aAlias">Alias of the expression to add.</param>
        public void Add(string aFieldExpression, string aAlias)
        {
            // Aliases are allowed only for SELECT; other clauses accept bare expressions only.
            if (aAlias != null && this._sqlClauseType != SqlClauseType.Select)
                throw new ApplicationException(string.Format(
                    "You can specify an alias only when adding fields to SELECT. [Expression: {0}   alias: {1}]",
                    aFieldExpression, aAlias));

            // NameValueCollection merges duplicate keys, so adding an expression twice with
            // different aliases keeps one key with both aliases.
            base.Add(aFieldExpression, aAlias);
        }

        /// <summary>
        /// Determines wether the SQLValueCollection contains a SQL Clause Expression 
        /// </summary>
        public bool HasClauseExpression
        {
            // HasKeys is false only when the collection has no keys at all; an entry added with a
            // null alias still counts.
            get { return this.HasKeys(); }
        }

        /// <summary>
        /// Gets the SQL clause expression 
        /// </summary>
        /// <returns>The SQL clause expression</returns>
        public string GetClauseExpression()
        {
            if (!this.HasClauseExpression) return string.Empty;

            // Create a stringbuilder to represent the SQL clause, and add the first
            // values to it
            StringBuilder lValueList = SqlGeneratorSupport.InitializeClause(this._sqlClauseType, this._sqlGenerator.IsFormattedSql);

            bool lIsFirstValue = true;
            foreach (string curName in this.AllKeys)
            {
                string[] curAliasList = this.GetValues(curName);
                // An expression added only with null aliases gives null here and is written once,
                // without AS.
                if (curAliasList == null)
                {
                    this.AddClauseField(lValueList, lIsFirstValue, curName, null);
                    lIsFirstValue = false;
                    continue;
                }

                // Each alias of the same expression produces its own field. For example, "Price"
                // with aliases "A" and "B" gives "Price AS A,\nPrice AS B".
                foreach (string curAlias in curAliasList)
                {
                    this.AddClauseField(lValueList, lIsFirstValue, curName, curAlias);
                    lIsFirstValue = false;
                }
            }

            lValueList.Append(Environment.NewLine);

            // Parameter values are applied after the clause is fully built, so they cover every
            // field in it.
            SqlGeneratorSupport.UpdateParameterValues(lValueList, this._sqlGenerator.Parameters);

            // Return the stringified SQL clause expression
            return lValueList.ToString();
        }

        private void AddClauseField(StringBuilder aFieldList, bool aIsFirstField, string aFieldName, string aAliasName)
        {
            // Add a comma to the end of the previous field name or alias name
            if (!aIsFirstField)
                aFieldList.Append(',' + Environment.NewLine);

            aFieldList.Append(aFieldName);

            // An alias equal to its expression is dropped, so "Name" aliased as "Name" is written
            // as "Name" alone.
            if (this._sqlClauseType == SqlClauseType.Select && aAliasName != null && aFieldName != aAliasName)
            {
                aFieldList.Append(" AS ");
                aFieldList.Append(aAliasName);
            }
        }
    }
}
