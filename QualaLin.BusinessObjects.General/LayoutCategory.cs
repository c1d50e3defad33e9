/*
 * Exposes LayoutCategoryEnum as a DataSet that is built on first use and cached in a static field;
 * DataTable returns the first table of that set.
 */
using System.Data;

using QualaLin.NonVisual.Support;

namespace QualaLin.BusinessObjects.General
{
    public class LayoutCategory
    {
        private static DataSet _dataSet;

        /// <summary>
        /// The private constructor leaves the static members as the only way to use the class.
        /// </summary>
        private LayoutCategory()
        {
        }

        public static DataTable DataTable
        {
            get { return DataSet.Tables[0]; }
        }

        public static DataSet DataSet
        {
            get
            {
                if (_dataSet == null)
                {
                    _dataSet = EnumSupport.EnumToDataSet(typeof(LayoutCategoryEnum));
                }

                return _dataSet;
            }
        }

    
    }
}
