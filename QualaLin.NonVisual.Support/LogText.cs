using System;
using System.IO;

namespace QualaLin.NonVisual.Support
{
    public class LogText : LogTextBase
    {
        private const string LOG_FILE_EXTENSION = ".log";

        // These are used to write log lines to a log file
        private string _logFileName;
        private string _logFilePath;

        /// <summary>
        /// This method writes the supplied line of text to the log
        /// </summary>
        /// <param name="aLogLine">The log line to write</param>
        protected override void WriteLogLine(string aLogLine)
        {
            // Guard against null file name
            if (_logFileName == null)
            {
                // The file path is worked out once on the first write and then kept. Because the
                // date is fixed at that point, a long-running process keeps writing to the first
                // day's file after midnight.
                _logFilePath = Path.GetFullPath(AppController.AppSettings["Log.Text.FilePath"]);
                Utils.EnsureFolderExists(_logFilePath);
                // A trailing backslash is added only when missing. For example, "C:\Logs" and the
                // 5th of March 2024 give "C:\Logs\20240305.log".
                _logFileName = (_logFilePath.EndsWith("\\") ? _logFilePath : _logFilePath + "\\") + DateTime.Now.ToString("yyyyMMdd") + LOG_FILE_EXTENSION;
            }

            // Can only write to the log from one thread at a time
            lock (this)
            {
                using (StreamWriter sw = new StreamWriter(_logFileName, true))
                {
                    sw.WriteLine(aLogLine);
                }
            }
        }
    }
}
