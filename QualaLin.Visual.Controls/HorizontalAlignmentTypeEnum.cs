namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// The horizontal alignment of a custom column, stored as HorizontalAlignmentId.
    /// </summary>
    public enum HorizontalAlignmentTypeEnum
    {
        /// <summary>Left aligned.</summary>
        Near,
        /// <summary>Centred.</summary>
        Center,
        /// <summary>Right aligned.</summary>
        Far
    }
}
