/*
 * Landscape or portrait page orientation, with Landscape as value zero.
 */
namespace QualaLin.Visual.Controls
{
    public enum PageOrientation
    {
        Landscape,
        Portrait
    }
}
