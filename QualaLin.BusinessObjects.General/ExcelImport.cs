using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    /// <summary>
    /// A row read from an Excel workbook; its columns are the sheet's columns.
    /// </summary>
    public class ExcelImport : Entity
    {
        public ExcelImport(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
        }
    }
}
