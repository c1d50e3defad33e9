/*
 * Computes summary statistics for two paired series whenever input is set. Each call to
 * SetInputValues replaces the arrays and recomputes everything, means first, since variance and
 * covariance depend on them. Variances and covariance divide by n, and beta, alpha, R squared,
 * correlation, residual variance and the ratio of standard deviations are derived from them.
 */
using System;

namespace QualaLin.NonVisual.Support
{
	public	class	StatisticalAnalysis
	{
		private	double[]			_valuesX;
		private	double[]			_valuesY;
		// Beta is the volatility of a stock compared to an index.
		// it is calculated by dividing the covariance of the
		// stock to index performance, by the variance.
		// Alpha is the measure of a stocks value above or below the
		// index.		
		private	double				_meanX;
		private	double				_meanY;
		private	double				_varianceX;
		private	double				_varianceY;
		private	double				_standardDeviationX;
		private	double				_standardDeviationY;
		private	double				_sharpeRatioX;
		private	double				_sharpeRatioY;
		private	double				_covariance;
		private	double				_beta;
		private	double				_alpha;
		private	double				_rSquared;
		private	double				_correlation;
		private	double				_errorSquared;
		private	double				_volatilityRatio;
		
		#region Constructor
		
		public	StatisticalAnalysis(double[] aValuesX, double[] aValuesY)
		{
			SetInputValues(aValuesX, aValuesY);
		}
		#endregion
		
		#region Methods
		
		public	void	SetInputValues(double[] aValuesX, double[] aValuesY)
		{
			_valuesX = aValuesX;
			_valuesY = aValuesY;
			
			Calculate();
		}
		
		private	void	Calculate()
		{
			CalculateMean();
			CalculateVariance();
			CalculateCovariance();
			
			_standardDeviationX = Math.Sqrt(_varianceX);
			_standardDeviationY = Math.Sqrt(_varianceY);
			_sharpeRatioX = _meanX / _standardDeviationX;
			_sharpeRatioY = _meanY / _standardDeviationY;
			// Example: X = {1,2,3} and Y = {2,4,6} give means 2 and 4, variances 2/3 and 8/3 and
			// covariance 4/3, so beta = 2, alpha = 4 - 2*2 = 0, R squared = 1 and the error term
			// is 0.
			_beta = _covariance / _varianceX;
			_alpha = _meanY -
				(_beta * _meanX);
			_rSquared = (_covariance*_covariance) / (_varianceX * _varianceY);
			// As a square root, the correlation is never negative, even when Y falls as X rises.
			_correlation = Math.Sqrt(_rSquared);
			_errorSquared = _rSquared == 1.0 ? 0.0 : _varianceY * (1 - _rSquared);
			_volatilityRatio = _standardDeviationY / _standardDeviationX;
		}
		
		private	void	CalculateMean()
		{
			_meanX = 0.0;
			_meanY = 0.0;
			
			// The loops run over X's length, so Y must have at least as many values; empty arrays
			// make each mean 0/0, which is NaN.
			for(int i = 0; i < _valuesX.Length; i++)
			{
				_meanX += _valuesX[i];
				_meanY += _valuesY[i];
			}
			
			_meanX /= _valuesX.Length;
			_meanY /= _valuesY.Length;
		}
		
		private	void	CalculateVariance()
		{
			_varianceX = 0.0;
			_varianceY = 0.0;
			
			for(int i = 0; i < _valuesX.Length; i++)
			{
				_varianceX += Math.Pow(_valuesX[i] - _meanX, 2);
				_varianceY += Math.Pow(_valuesY[i] - _meanY, 2);
			}
			
			_varianceX /= _valuesX.Length;
			_varianceY /= _valuesX.Length;
		}
		
		private	void CalculateCovariance()
		{
			_covariance = 0.0;
			
			for(int i = 0; i < _valuesX.Length; i++)
				_covariance += (_valuesX[i] - _meanX) * (_valuesY[i] - _meanY);
				
			_covariance /= _valuesX.Length;
		}
		#endregion
	}
}
