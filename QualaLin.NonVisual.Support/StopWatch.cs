using System;
using System.Runtime.CompilerServices;

namespace QualaLin.NonVisual.Support
{
	///<summary>This class allows simple timing functionality.  It uses the .NET Environment.TickCount
	///API to calculate the time between the Start and Stop method calls.
	///This class should not be used for accurate time calculations.
	///</summary>
	public class StopWatch
	{
		/// <summary>
		/// Marks a start or finish time that was never recorded.
		/// </summary>
		private const int INVALID_TICK_COUNT = -1;

		private int _tickCountStart = INVALID_TICK_COUNT;
		private int _tickCountFinish = INVALID_TICK_COUNT;

		public StopWatch()
		{
		}

		public StopWatch Start()
		{
			_tickCountStart = Environment.TickCount;
			return this;
		}

		///<summary>Stops the watch.</summary>
		///<returns>This instance of this object, for convenience.</returns>.
		public StopWatch Stop()
		{
			// Stop requires Start; otherwise the elapsed time would be measured from -1.
			if (_tickCountStart == INVALID_TICK_COUNT)
				throw new ApplicationException("Stopwatch was not started.");

			_tickCountFinish = Environment.TickCount;
			return this;
		}

		public double SecondsElapsed
		{
			// Example: start 1000 and finish 3500 give 2500 ms, which is 2.5 s.
			get { return MillisecondsElapsed / 1000; }
		}

		public double MillisecondsElapsed
		{
			get
			{
				if (_tickCountFinish == INVALID_TICK_COUNT)
					throw new ApplicationException("Stopwatch must be stopped to retrieve elapsed time.");
				return (_tickCountFinish - _tickCountStart);
			}
		}

		public double SecondsSplit
		{
			get { return MillisecondsSplit / 1000; }
		}

		/// <summary>
		/// Can be read while the watch is still running. It measures from the start up to now and
		/// ignores any finish time.
		/// </summary>
		public double MillisecondsSplit
		{
			get
			{
				if (_tickCountStart == INVALID_TICK_COUNT)
					throw new ApplicationException("Stopwatch was not started.");
				return (Environment.TickCount - _tickCountStart);
			}
		}
	}
}
