/*
 * Writes each log line to the console, followed by a blank line.
 */
using System;

namespace QualaLin.NonVisual.Support
{
	public sealed class LogConsole : LogTextBase
	{
		#region LogTextBase methods
		
		protected override void WriteLogLine(string aLogLine)
		{
			Console.WriteLine(aLogLine + Environment.NewLine);
		}
		#endregion
	}
}
