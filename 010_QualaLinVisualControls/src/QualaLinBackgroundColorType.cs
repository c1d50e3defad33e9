namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// Chooses between the default background color and an alternative one.
    /// </summary>
    public enum QualaLinBackgroundColorType
    {
        Default,
        Alternative
    }
}
