/*
 * Metric whose value is a date, passed through the base value constructor and reported under a
 * fixed display name.
 */
using System;

namespace QualaLin.NonVisual.Data.Utils
{
    public class ExecutionStartMetric : MetricBase
    {
        public ExecutionStartMetric()
        {
        }

        public ExecutionStartMetric(DateTime aDate)
            : base(aDate)
        {
        }

        public override string Name
        {
            get { return "Execution Start Date"; }
        }
    }
}
