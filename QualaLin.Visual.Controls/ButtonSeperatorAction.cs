/*
 * Separator placement: none, before a group, or before each item.
 */
namespace QualaLin.Visual.Controls
{
    public enum ButtonSeperatorAction
    {
        None,
        BeforeThisGroup,
        BeforeEachItemInGroup
    }
}
