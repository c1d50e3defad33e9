/*
 * Reads file records that belong to a source data table row, leaving general loading and
 * persistence to the base SQL service.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class FileInfoService : EntityServiceSql
    {
        public FileInfoService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get
            {
                return typeof(FileInfoSet);
            }
        }

        public override string ServiceTableName
        {
            get
            {
                return "[QualaLin.Documents.FileInfo]";
            }
        }

        /// <summary>
        /// The parent must be a SourceDataTableRow, or the cast fails; its Id selects the child
        /// rows, which are ordered by display name with Id breaking ties between equal names.
        /// </summary>
        protected override EntitySet DoGetAllForParent(Entity aParentEntity)
        {
            return GetEntitySet(System.Data.CommandType.Text, "SELECT * FROM " + ServiceTableName + " WHERE SourceDataTableRowId = " + ((EntitySql)(SourceDataTableRow)aParentEntity).Id + " ORDER BY DisplayFileName, Id");
        }

        // What field correlates the child entity set to the parent?
        public override string[] ForeignKeyFieldNames
        {
            // This is the same column that DoGetAllForParent filters on.
            get { return new string[] {"SourceDataTableRowId" }; }
        }


    }
}
