/*
 * Group control positions: default, top, bottom, middle, or custom.
 */
namespace QualaLin.Visual.Controls
{
    public enum QualaLinGroupControlType
    {
        Default,
        Top,
        Bottom,
        Middle,
        Custom
    }
}
