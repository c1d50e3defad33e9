/*
 * The kinds of target a link can point to, numbered from one.
 */
namespace QualaLin.DbEntities.Enums
{
    public enum LinkTypes
    {
        Category = 1,
        Product = 2,
        LinkToResource = 3
    }
}
