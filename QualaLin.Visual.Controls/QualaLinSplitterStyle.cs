/*
 * Splitter appearance: solid, a single line, or invisible.
 */
namespace QualaLin.Visual.Controls
{
    public enum QualaLinSplitterStyle
    {
        Solid,
        SingleLine,
        Invisible
    }
}
