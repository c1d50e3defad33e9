/*
 * Three display styles: large icons, a simple list, or a detailed list.
 */
namespace QualaLin.Visual.Controls
{
    public enum DocumentsViewerStyleEnum
    {
        LargeIcons,
        ListSimple,
        ListDetails
    }
}
