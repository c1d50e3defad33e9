/*
 * Collects SQL join clauses for a generator, saving each as the join type's readable name, a
 * space, then the expression; adding a bare string throws.
 */
using System;
using System.ComponentModel;
using System.Data.Common;

#nullable enable

namespace QualaLin.NonVisual.Support {
  public sealed class SqlJoinClauseCollection : SqlClauseCollectionBase {
    public SqlJoinClauseCollection(SqlGeneratorBase aSqlGenerator, SqlClauseType aSqlClauseType) : base(aSqlGenerator, aSqlClauseType) { }

    /// <summary>
    /// Calls base.Add so it reaches the base method, not the throwing overload below.
    /// </summary>
    public void Add(SqlJoinType aSqlJoinType, string aClauseExpression) { base.Add(string.Format("{0} {1}", EnumSupport.ConvertEnumToHumanReadable(aSqlJoinType), aClauseExpression)); }

    /// <summary>
    /// Hidden from the editor and always throws, pushing callers toward the overload that takes a
    /// join type.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)] public void Add(string aClauseExpression) { throw new ApplicationException("Use Add(SqlJoinType aSqlJoinType, string aClauseExpression) instead."); }
  } // end SqlJoinClauseCollection
} // end namespace
