/*
 * Seven grid actions, from Add through Close, numbered zero to six.
 */
namespace QualaLin.Visual.Controls
{
    public enum GridActionEnum {
        Add,
        Edit,
        Remove,
        Refresh,
        Copy,
        Save,
        Close
    }
}
