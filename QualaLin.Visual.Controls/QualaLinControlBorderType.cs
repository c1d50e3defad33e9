/*
 * Control border choices: none, the default border, or a divider.
 */
namespace QualaLin.Visual.Controls
{
    public enum QualaLinControlBorderType
    {
        None,
        Default,
        Divider
    }
}
