/*
 * Query callback with no arguments that returns whether the report is completed.
 */
namespace QualaLin.Visual.Controls
{
    public delegate bool QueryIsReportCompletedEventHandler();
}
