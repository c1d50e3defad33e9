namespace Enums
{
    /// <summary>
    /// Layout of the catalogue.
    /// </summary>
    public enum CatalogView
    {
        Grid = 0, //Таблица
        Row = 1, //Список одна колонка
        TwoCols = 2 //Список две колонки
    }
}
