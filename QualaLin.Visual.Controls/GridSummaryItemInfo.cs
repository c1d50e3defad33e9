/*
 * Read-only description of one grid summary: field name, DevExpress SummaryItemType and display
 * format string, all set once in the constructor and exposed only through getters.
 */
using DevExpress.Data;

namespace QualaLin.Visual.Controls
{
    public class GridSummaryItemInfo
    {
        private string _fieldName;
        private SummaryItemType _summaryItemType;
        private string _displayFormat;

        public GridSummaryItemInfo(string aFieldName, SummaryItemType aSummaryItemType, string aDisplayFormat)
        {
            _fieldName = aFieldName;
            _summaryItemType = aSummaryItemType;
            _displayFormat = aDisplayFormat;
        }

        public string FieldName
        {
            get { return _fieldName; }
        }

        public SummaryItemType SummaryItemType
        {
            get { return _summaryItemType; }
        }

        public string DisplayFormat
        {
            get { return _displayFormat; }
        }
   }
}
