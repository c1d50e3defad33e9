/*
 * Two insertion points: before the add button or before the row count button.
 */
namespace QualaLin.Visual.Controls
{
    public enum InsertLocation
    {
        BeforeAddButton,
        BeforeRowCountButton
    }
}
