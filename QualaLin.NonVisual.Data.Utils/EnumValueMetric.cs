/*
 * Wraps a named integer value as a MetricBase, with the name set at construction and a comparison
 * signal fixed at Error.
 */
using QualaLin.NonVisual.Data.BusinessObjects;


namespace QualaLin.NonVisual.Data.Utils
{
	/// <summary>
	/// Summary description for EnumValueMetric.
	/// </summary>
	public class EnumValueMetric: MetricBase
	{
		public EnumValueMetric()
		{
		}

		/// <summary>
		/// The value goes to the base class; the parameterless constructor leaves the name null.
		/// </summary>
		public EnumValueMetric(string aMetricName, int aMetricValue) : base(aMetricValue)
		{
			_name = aMetricName;
		}



		#region Public Properties

		public override string Name
		{
			get
			{
				return(_name);
			}
		}

		public override ComparisonSignalEnum ComparisonSignal
		{
			get
			{
				return(ComparisonSignalEnum.Error);
			}
		}

		#endregion



		#region Private Fields

		private string _name;

		#endregion

	}
}
