/*
 * Label height choice: the default height or a custom one.
 */
namespace QualaLin.Visual.Controls
{
    public enum QualaLinLabelHeight
    {
        Default,
        Custom
    }
}
