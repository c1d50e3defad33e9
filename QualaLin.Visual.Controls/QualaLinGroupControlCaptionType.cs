/*
 * Group caption choices: default, indented, or no caption.
 */
namespace QualaLin.Visual.Controls
{
    public enum QualaLinGroupControlCaptionType
    {
        Default,
        Indented,
        None
    }
}
