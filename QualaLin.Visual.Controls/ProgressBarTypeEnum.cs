/*
 * Progress bar kinds: none, embedded, or floating.
 */
namespace QualaLin.Visual.Controls
{
    public enum ProgressBarTypeEnum
    {
        None,
        Embedded,
        Floating
    }
}
