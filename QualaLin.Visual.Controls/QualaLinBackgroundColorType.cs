namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// Chooses between the default background color, an alternative one and none (Transparent).
    /// </summary>
    public enum QualaLinBackgroundColorType
    {
        Default,
        Alternative,
        Transparent
    }
}
