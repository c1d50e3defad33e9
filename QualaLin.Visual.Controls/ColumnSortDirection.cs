/*
 * Two column sort directions, with Ascending as value zero.
 */
namespace QualaLin.Visual.Controls
{
    public enum ColumnSortDirection
    {
        Ascending,
        Descending
    }
}
