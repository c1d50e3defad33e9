/*
 * Holds option values for an asynchronous data fetch: where progress comes from, whether it can be
 * cancelled, expected seconds, and caption and status text.
 */
namespace QualaLin.NonVisual.Support
{
	public class GetDataAsyncSettings
	{
		public ProgressBarUpdateSourceEnum ProgressBarUpdateSource = ProgressBarUpdateSourceEnum.SuppliedByExpectedCompletionTime;
		public bool CanCancel = true;
		public int ExpectedCompletionTimeSeconds = 10;
		public string ProgressCaption = "Generating Report";
		public string ProgressStatusForAutoUpdate = "Retrieving report data...";
	}
}
