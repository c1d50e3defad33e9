/*
 * Navigation targets: first, prior, next or last page, or a given page number.
 */
namespace QualaLin.Visual.Controls
{
    public enum PageNavigationMode
    {
        First,
        Prior,
        Next,
        Last,
        PageNumber
    }
}
