/*
 * Turns an exception from the performance calculation into text for the user, with wording that
 * depends on the exception type and on whether tracking is TotalPerformance, which includes market
 * values, or investments only. The two XIRR failure types get explanatory text followed by the
 * exception's own message under a technical details heading. PerformanceMetricsBase.Calculate
 * calls it after catching an error and keeps the result as its error message.
 */
using System;
using System.Linq;
using A.BusinessObjects.PortfolioPerformanceCalculator;
using QualaLin.NonVisual.Support;

namespace A.Components.PortfolioPerformanceCalculator
{
    public class ErrorHandling
    {
        /// <summary>
        /// Only the two XIRR failure types get guidance text; any other exception returns its own
        /// message.
        /// </summary>
        public static string TransalateToHumanReadable(PerformanceTracking aPerformanceTracking, Exception aException)
        {
            // Placeholders: {0} is a line break, {1} the technical message, and {2} adds " and
            // market values" only under TotalPerformance. The 0.1 and -0.1 guesses quoted here
            // must match those used in CalculateXirr.
            if (aException is IrrCalculationsDoNotConverge)
                return String.Format("Cannot calculate performance metrics from current transactions{2}.{0}" +
                                     "You can copy the cash flows to Excel and check if XIRR function returns a valid result.{0}" +
                                     "Note we use a guess of 0.1 and -0.1 to calculate the performance metrics.{0}{0}" +
                                     "Error Technical Details{0}---------------------------{0}{1}",
                                     Environment.NewLine, aException.Message,
                                     aPerformanceTracking == PerformanceTracking.TotalPerformance ? " and market values" : string.Empty);
            // Under TotalPerformance the text asks for a Deposit first and adds a line about the
            // earliest market value. Otherwise it asks for an Investment/Expense and closes with a
            // period.
            if (aException is NpvFirstCashFlowMustBeNegative)
                return String.Format("Cannot calculate performance metrics from current transactions{2}.{0}" +
                                     "Ensure the first transaction in the period is {3} transaction{4}{0}{0}" +
                                     "Error Technical Details{0}---------------------------{0}{1}",
                                     Environment.NewLine, aException.Message, 
                                     aPerformanceTracking == PerformanceTracking.TotalPerformance ? " and market values" : string.Empty,
                                     aPerformanceTracking == PerformanceTracking.TotalPerformance ? "a Deposit" : "an Investment/Expense",
                                     aPerformanceTracking == PerformanceTracking.TotalPerformance 
                                         ? Environment.NewLine + "or the very first market value precedes the first transaction."
                                         : ".");
            return aException.Message;
        }
    }
}
