/*
 * Holds a date paired with a double; both are set only by the constructor and exposed read-only,
 * so an instance cannot change after creation.
 */
using System;
using QualaLin.NonVisual.Data.BusinessObjects;

namespace A.BusinessObjects.PortfolioPerformanceCalculator
{
    public class DateNumber
    {
        private DateTime _date;
        private double _number;

        public DateTime Date
        {
            get { return _date; }
        }

        public double Number
        {
            get { return _number; }
        }

        /// <summary>
        /// Stores both arguments as given, with no checks, so NaN, infinities or a default DateTime
        /// are kept unchanged.
        /// </summary>
        public DateNumber(DateTime aDate, double aNumber)
        {
            this._date = aDate;
            this._number = aNumber;
        }
    }
}
