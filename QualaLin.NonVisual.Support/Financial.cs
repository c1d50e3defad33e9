using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	///	Encapsulates commonly used Financial functions
	/// </summary>
	public class Financial
	{
		// Delta - what is considered an acceptable error when calculating IRR
		const double DELTA = 0.00001;

		// Epsilon - what is considered an acceptable error
		const double EPSILON = 0.00001;

		// Maximum number of guesses to calculate IRR PeriodicPayments
		const int MAX_IRR_ITERATIONS = 100;

		// Default guess
		const double DEFAULT_IRR_GUESS = 0.1;

		// invalid index
		const int INVALID_INDEX = -1;

		/// <summary>
		/// Number of days in a year
		/// </summary>
		public const int DAYS_IN_YEAR = 365;

		/// <summary>
		/// The private constructor prevents instances, since every member is static.
		/// </summary>
		private Financial()
		{
		}

		/// <summary>
		///	Calculates average/mean for a set of values
		/// </summary>
		/// <remarks>
		///	Throws an exception if aValues is null or empty
		/// </remarks>
		/// <returns></returns>
		public static double Mean(double[] aValues)
		{
			// An empty array throws here; a null array throws NullReferenceException on Length.
			if (aValues.Length <= 0)
				throw new ApplicationException
					("Number of elements in the array must be greater than zero.");

			double vMean = 0;

			for (int i = 0; i < aValues.Length; ++i)
				vMean += aValues[i];

			return vMean / aValues.Length;
		}

		/// <summary>
		/// Calculates variance for a set of values
		/// </summary>
		/// <remarks>
		///	Throws an exception if aValues is null or empty
		/// </remarks>
		/// <param name="aValues"></param>
		/// <returns></returns>
		public static double Variance(double[] aValues)
		{
			if (aValues.Length <= 0)
				throw new ApplicationException 
					("Number of elements in the array must be greater than zero.");

			double vMean = Mean(aValues);
			double vVariance = 0;

			for (int i = 0; i < aValues.Length; ++i)
				vVariance += Math.Pow(aValues[i] - vMean, 2);
			// Divides by N, not N-1, so this is the population variance. For {1,3}, the mean is 2
			// and the variance is (1+1)/2 = 1.
			return vVariance/aValues.Length;
		}

		/// <summary>
		/// Calculates standard deviation for a set of values
		/// </summary>
		/// <param name="aValues"></param>
		/// <returns></returns>
		public static double StandardDeviation(double[] aValues)
		{
			return Math.Sqrt(Variance(aValues));
		}

		/// <summary>
		/// Calculates covariance for a set of values
		/// </summary>
		/// <remarks>
		///	Throws an exception if either aValues1 or aValues2 is null or empty,
		/// or if they are different sizes.
		/// </remarks>
		/// <param name="aValues1"></param>
		/// <param name="aValues2"></param>
		/// <returns></returns>
		public static double Covariance(double[] aValues1, double[] aValues2)
		{
			// Also divides by N, which keeps it consistent with Variance, so Beta equals
			// covariance / variance.
			if (aValues1.Length <= 0 || aValues2.Length <= 0 
				|| aValues1.Length != aValues2.Length)
				throw new ApplicationException 
					("Number of elements in the arrays must be equal and greater than zero.");

			double vMean1 = Mean(aValues1);
			double vMean2 = Mean(aValues2);
			double vCovariance = 0;

			for (int i = 0; i < aValues1.Length; ++i)
				vCovariance += (aValues1[i]-vMean1)*(aValues2[i]-vMean2);

			return vCovariance/aValues1.Length;
		}

		/// <summary>
		/// Calculates beta for a set of values
		/// </summary>
		/// <remarks>
		///	Throws an exception if the variance for aBenchmarkIndex is 0
		/// </remarks>
		/// <param name="aSecurityRateOfReturn"></param>
		/// <param name="aBenchmarkRateOfReturn"></param>
		/// <returns></returns>
		public static double Beta(double[] aSecurityRateOfReturn, 
			double[] aBenchmarkRateOfReturn)
		{
			// The benchmark variance is computed first so that a flat benchmark fails with a clear
			// message before the division.
			double vVariance = Variance(aBenchmarkRateOfReturn);

			if (vVariance == 0)
				throw new ApplicationException ("Variance for the benchmark index is zero.");
			return Covariance(aSecurityRateOfReturn, aBenchmarkRateOfReturn)/vVariance;
		}

		/// <summary>
		/// Calculates alpha for a set of values
		/// </summary>
		/// <remarks>
		///	Throws an exception if the variance for aBenchmarkIndex is 0
		/// </remarks>
		/// <param name="aSecurityRateOfReturn"></param>
		/// <param name="aBenchmarkRateOfReturn"></param>
		/// <returns></returns>
		public static double Alpha(double[] aSecurityRateOfReturn, 
			double[] aBenchmarkRateOfReturn)
		{
			// This is the intercept of the regression line: mean(security) minus beta times
			// mean(benchmark).
			return Mean(aSecurityRateOfReturn) - 
				Beta(aSecurityRateOfReturn, aBenchmarkRateOfReturn) * 
				Mean(aBenchmarkRateOfReturn);
		}

		/// <summary>
		/// Calculates r squared for a set of values
		/// </summary>
		/// <remarks>
		///	Throws an exception if variance for either collection of values is 0
		/// </remarks>
		/// <param name="aValues1"></param>
		/// <param name="aValues2"></param>
		/// <returns></returns>
		public static double RSquared(double[] aValues1, double[] aValues2)
		{
			// Both variances are computed before Covariance, so an empty array fails in Variance
			// first; length mismatches are caught by Covariance.
			double vVariance1 = Variance(aValues1);
			double vVariance2 = Variance(aValues2);
			double vCovariance = Covariance(aValues1, aValues2);

			if (vVariance1 == 0) 
				throw new ApplicationException ("Variance for the first sample is zero.");
			if (vVariance2 == 0) 
				throw new ApplicationException ("Variance for the second sample is zero.");

			return vCovariance*vCovariance/(vVariance1*vVariance2);
		}

		/// <summary>
		/// Calculates correlation for a set of values
		/// </summary>
		/// <param name="aValues1"></param>
		/// <param name="aValues2"></param>
		/// <returns></returns>
		public static double Correlation(double[] aValues1, double[] aValues2)
		{
			// The square root of R squared is never negative, so the sign is taken from the
			// covariance.
			double vRSquared = RSquared(aValues1, aValues2);
			return Math.Sign(Covariance(aValues1, aValues2)) * Math.Sqrt(vRSquared);
		}

		/// <summary>
		/// Calculates error squared for a set of values
		/// </summary>
		/// <param name="aSecurityRateOfReturn"></param>
		/// <param name="aBenchmarkRateOfReturn"></param>
		/// <returns></returns>
		public static double ErrorSquared(double[] aSecurityRateOfReturn, 
			double[] aBenchmarkRateOfReturn)
		{
			double vRSquared = RSquared(aSecurityRateOfReturn, aBenchmarkRateOfReturn);

			// The exact-1 check returns 0 when the fit is perfect; otherwise the result is the
			// unexplained part of the security's variance.
			return vRSquared == 1 ? 0
				: Variance(aSecurityRateOfReturn)*(1-vRSquared);
		}

		/// <summary>
		/// Calculates ratio of volatilities for a set of values
		/// </summary>
		/// <remarks>
		///	Throws an exception if the standard deviation for aBenchmarkRateOfReturn
		///	is 0
		///	</remarks>
		/// <param name="aSecurityRateOfReturn"></param>
		/// <param name="aBenchmarkRateOfReturn"></param>
		/// <returns></returns>
		public static double RatioOfVolatilities(double[] aSecurityRateOfReturn, 
			double[] aBenchmarkRateOfReturn)
		{
			double vVolatility1 = StandardDeviation(aSecurityRateOfReturn);
			double vVolatility2 = StandardDeviation(aBenchmarkRateOfReturn);

			if (vVolatility2 == 0)
				throw new ApplicationException
					("Standard Deviation for the benchmark sample is zero.");
			return vVolatility1/vVolatility2;
		}

		/// <summary>
		/// Calculates Sharpe Ratio for a set of values
		/// </summary>
		/// <remarks>
		///	Throws an exception if the value of the standard deviation is 0
		///	</remarks>
		/// <param name="aValues"></param>
		/// <returns></returns>
		public static double SharpeRatio(double[] aValues)
		{
			double vStandardDeviation = StandardDeviation(aValues);

			if (vStandardDeviation == 0)
				throw new ApplicationException
					("Standard Deviation for the benchmark sample is zero.");

			// No risk-free rate is subtracted: the result is mean / population standard deviation.
			// For {1,3}, that is 2 / 1 = 2.
			return  Mean(aValues)/vStandardDeviation;
		}

		/// <summary>
		///	Returns the internal rate of return for the specified variables.
		/// </summary>
		/// <param name="aCashFlowAmounts">Cash flow amounts are expected
		/// to be in chronological order with the first amount that occurs 
		/// at the beginning of the period</param>
		/// <param name="aGuess">Estimated IRR to converge on.  Any value between
		/// 0 and 1 exclusive is acceptable.</param>
		public static double InternalRateOfReturn(double[] aCashFlowAmounts, double aGuess)
		{
			return DoInternalRateOfReturn(aCashFlowAmounts, aGuess);
		}

		/// <summary>
		/// Returns the internal rate of return for the given set of cash flows with
		/// a default guess of 0.1.
		/// </summary>
		/// <param name="aCashFlowAmounts"></param>
		/// <returns></returns>
		public static double InternalRateOfReturn(double[] aCashFlowAmounts)
		{
			return DoInternalRateOfReturn(aCashFlowAmounts, DEFAULT_IRR_GUESS);
		}

		/// <summary>
		/// Returns the internal rate of return of the specified cash flow amounts 
		/// with the specified guess.
		/// </summary>
		/// <param name="aCashFlowAmounts"></param>
		/// <param name="aGuess"></param>
		/// <returns></returns>
		public static double DoInternalRateOfReturn(double[] aCashFlowAmounts, double aGuess)
		{
			// No cash flows yields 0 rather than an exception.
			if (aCashFlowAmounts.Length == 0)
				return 0;

			int j = 0;

			double vGuess = aGuess;
			double IRR;

			do 
			{
				IRR = vGuess;
				// The rate is clamped above -1 because 1 + rate must stay positive for the
				// discount powers.
				if (IRR <= -1.0)
					IRR = -0.999;

				double demon1 = PeriodicNetPresentValue(IRR, aCashFlowAmounts);
				// This is a forward-difference secant step: the slope is approximated from the NPV
				// at IRR and at IRR + DELTA.
				double demon2 = PeriodicNetPresentValue(IRR + Financial.DELTA,  aCashFlowAmounts);
				double demon = demon2 - demon1;

				// A flat slope forces j past the limit, so the loop ends and the method throws
				// instead of dividing by zero.
				if (demon == 0.0) 
					j = Financial.MAX_IRR_ITERATIONS;
				else 
					vGuess = IRR - Financial.DELTA*demon1/demon;
		
				j++;
			}

			// The loop stops once successive guesses differ by less than EPSILON, or after
			// MAX_IRR_ITERATIONS + 1 passes.
			while (Math.Abs(vGuess - IRR) >= Financial.EPSILON && 
				j <= Financial.MAX_IRR_ITERATIONS);

			// A NaN guess, for example from overflowing powers, is reported the same way as
			// non-convergence.
			if (j > MAX_IRR_ITERATIONS || double.IsNaN(vGuess))
				throw new IrrCalculationsDoNotConverge 
					("IRR calculations do not converge.");

			return vGuess;
		}

		/// <summary>
		/// Calculates the net value of cash flows assuming equal periods.
		/// </summary>
		/// <remarks>The first CF occurs at beginning of the period</remarks>
		/// <param name="aRate">The discount rate to apply to the flows</param>
		/// <param name="aCashFlowAmounts">The periodic cash flows.</param>
		/// <returns>The value of the cash flows, discounted to time period 1.</returns>
		public static double PeriodicNetPresentValue(double aRate, double[] aCashFlowAmounts)
		{
			if (aCashFlowAmounts.Length == 0)
				return 0;

			double vValue = 0;

			for (int i = 0; i < aCashFlowAmounts.Length;i++)
				vValue += (aCashFlowAmounts[i]/Math.Pow(1 + aRate, i + 1));

			return vValue;
		}

		/// <summary>
		/// Returns the internal rate of return for the specified variables
		/// using a default guess of 0.1
		/// </summary>
		/// <param name="aCashFlowAmounts">Cash flow amounts are expected
		/// to be in chronological order with the first amount that occurs 
		/// at the beginning of the period</param>
		/// <param name="aCashFlowDates">Cash flow dates are expected in the
		/// the chronological order or not.  However, aCashFlowAmounts and
		/// aCashFlowDates need to be matched pairwise.</param>
		public static double InternalRateOfReturnIrregular(double[] aCashFlowAmounts, 
			DateTime[] aCashFlowDates)
		{
			return DoInternalRateOfReturnIrregular(aCashFlowAmounts, aCashFlowDates, Financial.INVALID_INDEX, Financial.DEFAULT_IRR_GUESS);
		}

		/// <summary>
		/// Returns the internal rate of return for the specified variables.
		/// </summary>
		/// <param name="aCashFlowAmounts">Cash flow amounts are expected
		/// to be in chronological order with the first amount that occurs 
		/// at the beginning of the period</param>
		/// <param name="aCashFlowDates">Cash flow dates are expected in the
		/// the chronological order or not.  However, aCashFlowAmounts and
		/// aCashFlowDates need to be matched pairwise.</param>
		/// <param name="aGuess">Estimated IRR to converge on.  Any value between
		/// 0 and 1 exclusive is acceptable.</param>
		public static double InternalRateOfReturnIrregular(double[] aCashFlowAmounts, 
			DateTime[] aCashFlowDates,
			double aGuess)
		{
			return DoInternalRateOfReturnIrregular(aCashFlowAmounts, aCashFlowDates, Financial.INVALID_INDEX, aGuess);
		}

		/// <summary>
		/// Returns the internal rate of return for the specified variables
		/// using a default guess of 0.1
		/// </summary>
		/// <param name="aCashFlowAmounts">Cash flow amounts are expected
		/// to be in chronological order with the first amount that occurs 
		/// at the beginning of the period</param>
		/// <param name="aCashFlowDates">Cash flow dates are expected in the
		/// the chronological order or not.  However, aCashFlowAmounts and
		/// aCashFlowDates need to be matched pairwise.</param>
		/// <param name="aEarliestDateIndex">Index of the earliest date among 
		/// aCashFlowDates</param>
		public static double InternalRateOfReturnIrregular(double[] aCashFlowAmounts, 
			DateTime[] aCashFlowDates,
			int aEarliestDateIndex)
		{
			return DoInternalRateOfReturnIrregular(aCashFlowAmounts, aCashFlowDates, aEarliestDateIndex, Financial.DEFAULT_IRR_GUESS);
		}

		/// <summary>
		/// Returns the internal rate of return for the specified variables.
		/// </summary>
		/// <param name="aCashFlowAmounts">Cash flow amounts are expected
		/// to be in chronological order with the first amount that occurs 
		/// at the beginning of the period</param>
		/// <param name="aCashFlowDates">Cash flow dates are expected in the
		/// the chronological order or not.  However, aCashFlowAmounts and
		/// aCashFlowDates need to be matched pairwise.</param>
		/// <param name="aEarliestDateIndex">Index of the earliest date among 
		/// aCashFlowDates</param>
		/// <param name="aGuess">Estimated IRR to converge on.  Any value between
		/// 0 and 1 exclusive is acceptable.</param>
		public static double InternalRateOfReturnIrregular(double[] aCashFlowAmounts, 
			DateTime[] aCashFlowDates,
			int aEarliestDateIndex,
			double aGuess)
		{
			return DoInternalRateOfReturnIrregular(aCashFlowAmounts, aCashFlowDates, aEarliestDateIndex, aGuess);
		}

		private static double DoInternalRateOfReturnIrregular(double[] aCashFlowAmounts, 
			DateTime[] aCashFlowDates,
			int aEarliestDateIndex,
			double aGuess)
		{
			if (aCashFlowAmounts.Length == 0)
				return 0;

			if (aCashFlowAmounts.Length != aCashFlowDates.Length)
				throw new ApplicationException("The number of amounts and dates do not match.");

			int vEarliestDateIndex = aEarliestDateIndex;

			// Any negative index means the earliest date should be found automatically.
			if (aEarliestDateIndex < 0)
				vEarliestDateIndex = GetEarliestDateIndex(aCashFlowDates, aCashFlowAmounts);

			int j = 0;

			double vGuess = aGuess;
			double IRR;

			do 
			{
				IRR = vGuess;
				if (IRR <= -1.0)
					IRR = -0.999;

				double demon1 = NonPeriodicNetPresentValue(IRR, aCashFlowAmounts, aCashFlowDates, vEarliestDateIndex);
				// This already holds the NPV difference, unlike demon2 in the periodic version.
				double demon2 = NonPeriodicNetPresentValue(IRR + Financial.DELTA, aCashFlowAmounts, aCashFlowDates, vEarliestDateIndex) - demon1;

				// A zero difference ends the loop through the iteration limit, so the method
				// throws rather than dividing by zero.
				if (demon2 == 0.0) 
					j = Financial.MAX_IRR_ITERATIONS;
				else 
					vGuess = IRR - Financial.DELTA*demon1/demon2;
		
				j++;
			}

			while (Math.Abs(vGuess - IRR) >= Financial.EPSILON && 
				j <= Financial.MAX_IRR_ITERATIONS);

			if (j > Financial.MAX_IRR_ITERATIONS || Double.IsNaN(vGuess))
			{
				throw new IrrCalculationsDoNotConverge ("XIRR calculations do not converge.");
			}

			return vGuess;
		}

		/// <summary>
		/// Calculates the net value of cash flows assuming unequal periods.
		/// </summary>
		/// <param name="aRate">The discount rate to apply to the flows</param>
		/// <param name="aCashFlowAmounts">The cash flows amounts.</param>
		/// <param name="aCashFlowDates">The cash flows dates.</param>
		/// <returns>The value of the cash flows, discounted to time period
		/// of the earliest date.</returns>
		public static double NonPeriodicNetPresentValue(double aRate, double[] aCashFlowAmounts, DateTime[] aCashFlowDates)
		{
			return NonPeriodicNetPresentValue(aRate, aCashFlowAmounts, aCashFlowDates, Financial.INVALID_INDEX);
		}

		/// <summary>
		/// Calculates the net value of cash flows assuming unequal periods.
		/// </summary>
		/// <param name="aRate">The discount rate to apply to the flows</param>
		/// <param name="aCashFlowAmounts">The cash flows amounts.</param>
		/// <param name="aCashFlowDates">The cash flows dates.</param>
		/// <param name="aEarliestDateIndex">Index of the earliest date among 
		/// aCashFlowDates</param>
		/// <returns>The value of the cash flows, discounted to time period
		/// of the earliest date.</returns>
		public static double NonPeriodicNetPresentValue(double aRate, double[] aCashFlowAmounts, DateTime[] aCashFlowDates, int aEarliestDateIndex)
		{
			if (aCashFlowAmounts.Length == 0)
				return 0;

			if (aCashFlowAmounts.Length != aCashFlowDates.Length)
				throw new ApplicationException("The number of amounts and dates do not match.");

			int vEarliestDateIndex = aEarliestDateIndex;

			// Only values at or below -1 trigger the search; other out-of-range indexes fail on
			// the array access below.
			if (aEarliestDateIndex <= Financial.INVALID_INDEX)
				vEarliestDateIndex = GetEarliestDateIndex(aCashFlowDates, aCashFlowAmounts);

			DateTime vEarliestDate = aCashFlowDates[vEarliestDateIndex];

			double vValue = 0;

			// The flow at the earliest date must be negative, otherwise this throws; every IRR
			// iteration repeats this check.
			if (aCashFlowAmounts[vEarliestDateIndex] >= 0)
				throw new NpvFirstCashFlowMustBeNegative ("First cash flow amount for the Non Periodic Net Present Value calculations must be negative.");

			double vDaysDiff = 0;

			//
			// For the cash flow at the earliest date, the difference in days is
			// 0 so there is no point in trying to calculate the difference 
			// between the same earliest date and this amount's date again.  
			// Hence, we have the following line which is not inside the loop
			//
			vValue += aCashFlowAmounts[vEarliestDateIndex]
				/Math.Pow(1 + aRate, vDaysDiff/Financial.DAYS_IN_YEAR);

			for (int i = 0; i < aCashFlowAmounts.Length; ++i)
			{
				if (i != vEarliestDateIndex)
				{
					// Days truncates to whole days. A flow 730 days later gets exponent 2, so at a
					// rate of 0.1 it is divided by 1.21.
					vDaysDiff = (aCashFlowDates[i] - vEarliestDate).Days;

					vValue += aCashFlowAmounts[i]
						/Math.Pow(1 + aRate, vDaysDiff/Financial.DAYS_IN_YEAR);
				}
			}

			return vValue;
		}

		/// <summary>
		/// Retrives the first (minimum) date index among the specified cash flow
		/// dates; in case 2 dates have the same value, uses the cash flow amount
		/// as the decider for the minimum date index (this is done to match the
		/// XIRR functionality of MS Excel)
		/// </summary>
		/// <param name="aCashFlowDates"></param>
		/// <returns></returns>
		private static int GetEarliestDateIndex(DateTime[] aCashFlowDates, double[] aCashFlowAmounts)
		{
			int vEarDateIndex = 0;

			for (int i = 1; i < aCashFlowDates.Length; ++i)
			{
				// On equal dates the smaller amount wins, so an outflow is picked before an inflow
				// on the same day.
				if (aCashFlowDates[i] < aCashFlowDates[vEarDateIndex] ||
					(aCashFlowDates[i] == aCashFlowDates[vEarDateIndex]
					&& aCashFlowAmounts[i] < aCashFlowAmounts[vEarDateIndex]))
					vEarDateIndex = i;
			}

			return vEarDateIndex;
		}
	}
}
