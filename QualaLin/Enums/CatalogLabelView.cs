namespace Enums
{
    /// <summary>
    /// Label style of catalogue tiles.
    /// </summary>
    public enum CatalogLabelView
    {
        None = 0, //Не отображать
        BlackText = 1, //Черный
        WhiteText = 2  //Белый
    }
}
