/*
 * Pairs a metric value, passed to MetricBase, with a name supplied by the caller and returned by
 * Name; the parameterless constructor leaves Name null.
 */
namespace QualaLin.NonVisual.Data.Utils
{
	public class InvalidSynchronizedValueMetric : MetricBase
	{
		private string _name;
		public InvalidSynchronizedValueMetric()
		{
		}

		public InvalidSynchronizedValueMetric(string aMetricName, string aMetricValue) : base(aMetricValue)
		{
			_name=aMetricName;
		}


		#region - - - - - IMetric Members - - - - -
		public override string Name
		{
			get
			{
				return _name;
			}
		}
		#endregion
	}
}
