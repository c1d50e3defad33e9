/*
 * Collection type for ExcelImport entities; the EntityType override tells the base EntitySet which
 * entity class to build for each loaded or added row.
 */
using System;

using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.BusinessObjects.General
{
    public class ExcelImportSet : EntitySet
    {
        public ExcelImportSet()
        {
        }

        public override Type EntityType
        {
            get { return typeof(ExcelImport); }
        }

    }
}
