using System;

namespace QualaLin.NonVisual.Data.Utils
{
    /// <summary>
    /// Base for the date utilities; a descendant says which dates are holidays.
    /// </summary>
    public abstract class DateUtilsBase
    {
        /// <summary>
        /// Tests whether the date given is a holiday.
        /// </summary>
        /// <param name="aDate">The date to test.</param>
        /// <returns><c>true</c> if the date is a holiday, otherwise <c>false</c>.</returns>
        public abstract bool IsDateAHoliday(DateTime aDate);
    }
}
