/*
 * Button size choice: the default size or a custom one.
 */
namespace QualaLin.Visual.Controls
{
    public enum QualaLinButtonSize
    {
        Default,
        Custom
    }
}
