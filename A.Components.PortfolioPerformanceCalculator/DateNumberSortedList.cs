/*
 * Amounts keyed by date and sorted ascending; each DateTime key may appear only once.
 */
using System;
using System.Collections.Generic;

namespace A.Components.PortfolioPerformanceCalculator
{
    public class DateNumberSortedList : SortedList<DateTime, double>
    {
    }
}
