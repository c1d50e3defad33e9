/*
 * Points the SQL entity service for layout definitions at the [QualaLin.Layout.Definition] table
 * and names LayoutDefinitionSet as the set type; the base EntityServiceSql does the querying.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Service for layout definitions.
    /// </summary>
    public class LayoutDefinitionService : EntityServiceSql
    {
        public LayoutDefinitionService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(LayoutDefinitionSet); }
        }

        public override string ServiceTableName
        {
            get { return "[QualaLin.Layout.Definition]"; }
        }
    }
}
