/*
 * How task completion is reported: not at all, only failures and terminations, or always.
 */
namespace QualaLin.Visual.Controls
{
    public enum TaskCompletionHandling
    {
        None,
        ReportTaskFailureAndTermination,
        AlwaysReportCompletionState
    }
}
