/*
 * Two sources of expected completion time: a timeout setting or executing tasks.
 */
namespace QualaLin.Visual.Controls
{
    public enum ExpectedCompletionTimeSource
    {
        ExpectedCompletionTimeoutSeconds,
        ExecutingTasks
    }
    
}
