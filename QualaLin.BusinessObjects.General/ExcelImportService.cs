using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// Reads rows from an Excel workbook through a session opened on
    /// ExcelImportManager.GetConnectionString; the rows are read only.
    /// </summary>
    public class ExcelImportService : EntityServiceSql
    {
        public ExcelImportService(EntityManager aEntityManager)
            : base(aEntityManager)
        {
        }

        public override Type EntitySetType
        {
            get { return typeof(ExcelImportSet); }
        }

        /// <summary>
        /// Rows of a named range of the workbook.
        /// </summary>
        public EntitySet GetAllInNamedRange(string aNamedRange)
        {
            return GetAllIn(aNamedRange);
        }

        /// <summary>
        /// Rows of a whole sheet, e.g. "Data" reads [Data$].
        /// </summary>
        public EntitySet GetAllInDataSheet(string aDataSheet)
        {
            return GetAllIn(aDataSheet + "$");
        }

        /// <summary>
        /// Rows of a cell range of a sheet, e.g. "Data", "A1", "C10" reads [Data$A1:C10].
        /// </summary>
        public EntitySet GetAllInDataSheetRange(string aDataSheet, string aRangeTopLeftCell, string aRangeBottomRightCell)
        {
            return GetAllIn(String.Format("{0}${1}:{2}", aDataSheet, aRangeTopLeftCell, aRangeBottomRightCell));
        }

        private EntitySet GetAllIn(string aExcelTableName)
        {
            return GetEntitySet(CommandType.Text, String.Format("SELECT * FROM [{0}]", aExcelTableName), aExcelTableName, -1, false);
        }
    }
}
