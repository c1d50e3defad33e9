/*
 * Collects SQL clause expressions of one clause type for a generator, taking single strings,
 * string arrays or a nested generator under an alias.
 */
namespace QualaLin.NonVisual.Support
{
    public sealed class SqlClauseCollection : SqlClauseCollectionBase
    {
        public SqlClauseCollection(SqlGeneratorBase aSqlGenerator, SqlClauseType aSqlClauseType)
            : base(aSqlGenerator, aSqlClauseType)
        {
        }

        public void Add(string[] aClauseExpressions)
        {
            // Elements go through the single-string overload in array order; a null array throws
            // before anything is added.
            foreach (string l_ClauseExpression in aClauseExpressions)
                Add(l_ClauseExpression);
        }

        public void Add(string aClauseExpression)
        {
            base.Add(aClauseExpression);
        }

        public void Add(SqlGeneratorBase aNestedGenerator, string aAlias)
        {
            DoAdd(aNestedGenerator, aAlias);
        }
    }
}
