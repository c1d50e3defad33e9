using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// MetricTestSupport contains static methods associated with the MetricTest framework.
    /// </summary>
    public static class MetricTestSupport
    {
        /// <summary>
        /// This method creates a DatabaseSession that is suitable for use
        /// in running MetricTests.
        /// </summary>
        /// <returns>A suitably instanced DatabaseSession object.</returns>
        public static DatabaseSession CreateMetricTestSession()
        {
            // Set the connection string
            DatabaseSession session = new DatabaseSession(AppController.AppSettings["MetricTest.SqlClient.ConnectionString"]);

            // A new session is created on every call from the configured connection string, and
            // the caller owns it.
            return session;
        }


        /// <summary>
        /// Returns the path to the results directory on disk where test results should be stored.
        /// </summary>
        public static string ResultsDirectory
        {
            // Read from configuration on each access. The result is null when the key is missing.
            get { return AppController.AppSettings["MetricTest.ResultsDirectory.UncPath"]; }
        }
    }
}
