/*
 * A metric reported under the name "Last Updated", optionally built from a date passed on to the
 * MetricBase constructor.
 */
using System;

namespace QualaLin.NonVisual.Data.Utils
{
   public class DateLastUpdatedMetric : MetricBase
   {
      public DateLastUpdatedMetric()
         : base()
      { }

      public DateLastUpdatedMetric(DateTime aDate)
         : base(aDate)
      { }

      public override string Name
      {
         get { return "Last Updated"; }
      }
   }
}
