/*
 * A field attribute that checks the number of rows matching its Where expression against a lower
 * bound, and reports the expression, the required count and the actual count when that bound is
 * not met.
 */
using System;
using System.Data;
using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.BusinessObjects
{
	[AttributeUsage(AttributeTargets.Field),Serializable]
	public class MinInstancesAttribute : InstancesAttributeBase
	{
		#region Class constructors

		public MinInstancesAttribute()
		{
		}

		public MinInstancesAttribute(int aMinInstanceCount)
		{
			_minInstanceCount = aMinInstanceCount;
		}

		#endregion Class constructors
		
		#region Class attributes and properties

		/// <summary>
		/// When the parameterless constructor is used and the property is never set, this stays 0,
		/// and every count passes.
		/// </summary>
		private int _minInstanceCount;

		public int MinInstanceCount
		{
			get
			{
				return _minInstanceCount;
			}
			set
			{
				_minInstanceCount = value;
			}
		}
	
		#endregion Class attributes and properties
		
		/// <summary>
		/// Inclusive bound: with a minimum of 2, a count of 2 passes and a count of 1 fails, giving
		/// "2 required, 1 row(s) matched".
		/// </summary>
		protected override bool ValidateCount(int aCount)
		{
			return aCount >= this.MinInstanceCount;
		}
		
		protected override string GetErrorMessageForCount(int aCount)
		{
			return string.Format("Minimum number of rows matching expression [{0}] not met; {1} required, {2} row(s) matched.", this.Where, this._minInstanceCount, aCount);
		}
	}
}
