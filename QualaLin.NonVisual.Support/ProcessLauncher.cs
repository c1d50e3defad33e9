using System;
using System.Diagnostics;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Starts external processes and waits for them, closing the process handle once the exit code
	/// is read.
	/// </summary>
	public static class ProcessLauncher
	{
		/// <summary>
		/// Will run a process and wait till it completes. If the wait exceeds specified timeout,
		/// process is killed and exception thrown. Immediately after retrieving the exit code, will close the process handle.
		/// </summary>
		/// <param name="aFileName">FileName used in TargetProcess.StartInfo.FileName.</param>
		/// <param name="aStartupDirectory">StartupDirectory used in TargetProcess.StartInfo.WorkingDirectory</param>
		/// <returns>Exit code of started process. Will throw an ApplicationException
		/// if aTimeoutMilliseconds is elapsed.</returns>
		public static int RunSynchronously(string aStartupDirectory, string aFileName, string aCommandLineParameters, string aVerb, int aTimeoutMilliseconds)
		{
			// Timed from before the start so the error message reports total elapsed seconds,
			// including a timeout.
			Stopwatch sw = Stopwatch.StartNew();
			try
			{
				Process p = StartAsyncProcess(aStartupDirectory, aFileName, aCommandLineParameters, aVerb);
				// Process.Start can return null, for example when an existing process was reused;
				// that case is reported as -1 rather than an exit code.
				if (p == null) return -1;
				return WaitForProcessExitOrKillIfTimeoutReached(p, aTimeoutMilliseconds);
			}
			catch (Exception ex)
			{
				// Every failure, including the timeout exception, is rewrapped with the launch
				// details; the original stays as the inner exception.
				throw new ApplicationException
				(
					string.Format
					(
						"Error running Synchronous process." +
						"{0}Debug Info:" +
						"{0} - Startup directory: '{1}'" +
						"{0} - Executable file: '{2}'" +
						"{0} - Command line parameters: '{3}'" +
						"{0} - Elapsed time: {4:G} seconds" +
						"{0} - Inner exception: {5}",
						Environment.NewLine,
						aStartupDirectory,
						aFileName,
						aCommandLineParameters,
						sw.Elapsed.TotalSeconds, 
						ex.Message
					),
					ex
				);
			}
		}

		/// <summary>
		/// Will run synchronously and dispose of the process handle.
		/// </summary>
		/// <param name="aFileName">FileName used in TargetProcess.StartInfo.FileName.</param>
		/// <param name="aStartupDirectory">StartupDirectory used in TargetProcess.StartInfo.WorkingDirectory.</param>
		public static int RunSynchronously(string aStartupDirectory, string aFileName, string aCommandLineParameters, string aVerb)
		{
			// -1 means wait with no time limit.
			return RunSynchronously(aStartupDirectory, aFileName, aCommandLineParameters, aVerb, -1);
		}

		/// <summary>
		/// Will run asynchronously and return the Process object.
		/// </summary>
		/// <param name="aFileName">FileName used in TargetProcess.StartInfo.FileName.</param>
		/// <param name="aStartupDirectory">StartupDirectory used in TargetProcess.StartInfo.WorkingDirectory.</param>
		/// <returns>Started process.</returns>
		public static Process RunAsynchronously(string aStartupDirectory, string aFileName, string aCommandLineParameters)
		{
			return RunAsynchronously(aStartupDirectory, aFileName, aCommandLineParameters, null);
		}

		/// <summary>
		/// Will run asynchronously and return the Process object.
		/// </summary>
		/// <param name="aFileName">FileName used in TargetProcess.StartInfo.FileName.</param>
		/// <param name="aStartupDirectory">StartupDirectory used in TargetProcess.StartInfo.WorkingDirectory.</param>
		/// <returns>Started process.</returns>
		public static Process RunAsynchronously(string aStartupDirectory, string aFileName, string aCommandLineParameters, string aVerb)
		{
			try
			{
				return StartAsyncProcess(aStartupDirectory, aFileName, aCommandLineParameters, aVerb);
			}
			catch (Exception ex)
			{
				throw new ApplicationException
				(
					string.Format
					(
						"Error running Asynchronous process." +
						"{0}Debug Info:" +
						"{0} - Startup directory: '{1}'" +
						"{0} - Executable file: '{2}'" +
						"{0} - Command line parameters: '{3}'" +
						"{0} - Inner exception: {4}",
						Environment.NewLine,
						aStartupDirectory,
						aFileName,
						aCommandLineParameters,
						ex.Message
					),
					ex
				);
			}
		}

		private static Process StartAsyncProcess(string aStartupDirectory, string aFileName, string aCommandLineParameters, string aVerb)
		{
			ProcessStartInfo processStartInfo = new ProcessStartInfo(aFileName, aCommandLineParameters);
			processStartInfo.WorkingDirectory = aStartupDirectory;
			// The check is on the start info's own Verb, not on aVerb, so aVerb is copied in even
			// when it is null.
			if (processStartInfo.Verb != null) processStartInfo.Verb = aVerb;
			return Process.Start(processStartInfo);

		}

		/// <summary>
		/// Kills the process if not null and logs an exception if any is thrown.
		/// </summary>
		public static void KillProcessWithNoException(Process aProcess)
		{
			// A null process is ignored; Kill and Close errors, such as the process having already
			// exited, are logged instead of thrown.
			if (aProcess != null)
			{
				try
				{
					aProcess.Kill();
					aProcess.Close();
				}
				catch (Exception ex)
				{
					AppController.Log.WriteException(ex);
				}
			}
		}
		/// <summary>
		/// Will wait till the process handle completes. Ensures that Process handle
		/// is disposed immediately after retrieving the Exit code. Use this method to 
		/// make sure you dont leave Idle process handles running in memory.
		/// Use this method to wait for process to exit and retrieve exit code...
		/// The calling code doesnt have to dispose of the process object.
		/// </summary>
		public static void WaitForProcessExit(Process aProcess)
		{
			// The process is closed on return, so the caller must not read ExitCode or other state
			// from it afterwards.
			WaitForProcessExitOrKillIfTimeoutReached(aProcess, -1);
		}
		
		/// <summary>
		/// Will ensure the process is refreshed before attempting to wait. 
		/// Waits a specific amount of milliseconds when aTimeoutMilliseconds is not equal to -1
		/// and kills the process.
		/// </summary>
		/// <returns>ExitCode of the process.</returns>
		public static int WaitForProcessExitOrKillIfTimeoutReached(Process aProcess, int aTimeoutMilliseconds)
		{
			if (aProcess == null) 
				throw new ArgumentNullException("aProcess");
			
			//need to refresh the process being waited for or the infamous
			//"No process associated with this object" will occur
			aProcess.Refresh();
			
			// Only -1 waits forever; any other value, including other negatives, goes to the timed
			// wait.
			if (aTimeoutMilliseconds == -1)
				aProcess.WaitForExit();
			else
			{
				bool exitedOnTime = aProcess.WaitForExit(aTimeoutMilliseconds);
				if (exitedOnTime == false)
				{
					// Killed and closed before throwing so a timed-out process does not keep
					// running. The message rounds down, so 1500 ms shows as 1 second.
					aProcess.Kill();
					aProcess.Close();
					throw new ApplicationException(string.Format("Process did not complete within the allowed amount of time: {0} second(s).", aTimeoutMilliseconds / 1000));
				}
			}
			
			// ExitCode must be read before Close, which releases the handle it comes from.
			int exitCode = aProcess.ExitCode;
			aProcess.Close();
			
			return exitCode;
			
		}
	}

}
