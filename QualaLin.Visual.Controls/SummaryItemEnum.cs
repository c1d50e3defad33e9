namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// The footer summary of a custom column. It is stored as SummaryItemTypeId and read back as
    /// DevExpress.Data.SummaryItemType, so each value equals its SummaryItemType counterpart.
    /// </summary>
    public enum SummaryItemEnum
    {
        /// <summary>Sum of the column's values.</summary>
        Sum = (int)DevExpress.Data.SummaryItemType.Sum,
        /// <summary>Smallest value.</summary>
        Min = (int)DevExpress.Data.SummaryItemType.Min,
        /// <summary>Largest value.</summary>
        Max = (int)DevExpress.Data.SummaryItemType.Max,
        /// <summary>Number of rows.</summary>
        Count = (int)DevExpress.Data.SummaryItemType.Count,
        /// <summary>Average of the column's values.</summary>
        Average = (int)DevExpress.Data.SummaryItemType.Average,
        /// <summary>No summary.</summary>
        None = (int)DevExpress.Data.SummaryItemType.None
    }
}
