namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// The display format kind of a custom column. It is stored as FormatTypeId and read back as
    /// DevExpress.Utils.FormatType, so each value equals its FormatType counterpart.
    /// </summary>
    public enum FormatTypeEnum
    {
        /// <summary>No format: the value is shown as it is.</summary>
        Normal = (int)DevExpress.Utils.FormatType.None,
        /// <summary>A numeric format string such as N2.</summary>
        Numeric = (int)DevExpress.Utils.FormatType.Numeric,
        /// <summary>A date and time format string such as d.</summary>
        DateTime = (int)DevExpress.Utils.FormatType.DateTime
    }
}
