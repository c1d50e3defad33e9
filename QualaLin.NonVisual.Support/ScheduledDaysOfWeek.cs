using System;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Days of the week a job may run on, as a set of flags. The day names are those of
	/// System.DayOfWeek, so a DayOfWeek name parses into its flag. Stored as an integer in the job
	/// schedule.
	/// </summary>
	[Flags]
	public enum ScheduledDaysOfWeek
	{
		/// <summary>No day.</summary>
		None = 0,
		/// <summary>Sunday.</summary>
		Sunday = 1,
		/// <summary>Monday.</summary>
		Monday = 2,
		/// <summary>Tuesday.</summary>
		Tuesday = 4,
		/// <summary>Wednesday.</summary>
		Wednesday = 8,
		/// <summary>Thursday.</summary>
		Thursday = 16,
		/// <summary>Friday.</summary>
		Friday = 32,
		/// <summary>Saturday.</summary>
		Saturday = 64
	}
}
