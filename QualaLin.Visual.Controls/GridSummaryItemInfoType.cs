/*
 * Selects footer summaries, group summaries, or all of them.
 */
namespace QualaLin.Visual.Controls
{
    public enum GridSummaryItemInfoType
    {
        Footer,
        Group,
        All
    }
}
