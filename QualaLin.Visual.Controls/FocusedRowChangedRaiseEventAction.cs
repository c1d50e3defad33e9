/*
 * Declares when a focused-row change raises its event, and a static class holding the default
 * mode, RaiseAlways, and the default delay.
 */
namespace QualaLin.Visual.Controls
{
    public enum FocusedRowChangedRaiseEventAction
    {
        RaiseAlways,
        RaiseAfterElapsedTime
    }

    public static class Support
    {
        public const int DEFAULT_FOCUSED_ROW_CHANGED_ELAPSED_TIME_MILLISECONDS = (100);
        public const FocusedRowChangedRaiseEventAction DEFAULT_FOCUSED_ROW_CHANGED_RAISE_EVENT_ACTION = (FocusedRowChangedRaiseEventAction.RaiseAlways);
    }
}
