/*
 * Checks the free space on each fixed drive of the local machine, records one execution step per
 * drive, and sends a single high-priority email to the system administrator when any fixed drive
 * is below 20 percent free. The email body lists every fixed drive, not just the low ones.
 */
using System;
using System.Text;
using System.IO;

using QualaLin.NonVisual.Support;

namespace QualaLin.NonVisual.Data.Utils
{
    public class TaskCheckLocalDriveSpace : TaskAutoDiscoverableApplicationMaintenanceBase
    {
        /// <summary>
        /// A drive counts as low only when its whole-number percent free is strictly less than this
        /// value, so 19 triggers the alert and 20 does not.
        /// </summary>
        private const int MINIMUM_DRIVE_SPACE_THRESHOLD_PERCENT = 20;

        /// <summary>
        /// 2^30 bytes, used to show sizes in binary gigabytes.
        /// </summary>
        private const int BYTES_PER_GIGABYTE = 1073741824;  // 1,073,741,824 - 1 GB

        public override Guid Guid
        {
            get { return new Guid("{38912CA8-0D18-43d6-B6A5-3419C3EDB51C}"); }
        }

        public override string Name
        {
            get { return ("Check Local Drive Space"); }
        }

        public override int EstimatedCompletionTimeSeconds
        {
            get { return 5; }
        }

        protected override void TaskRunning()
        {
            StringBuilder detailsBuilder = new StringBuilder();
            StringBuilder resultsBuilder = new StringBuilder();

            DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
            // Once any drive sets this flag, it stays true for the rest of the loop.
            bool lowFreeSpace = false;

            detailsBuilder.AppendFormat("Checking Local Drive Space on {0}:{1}", AppController.WorkstationName, Environment.NewLine);

            foreach (DriveInfo drive in drives)
            {
                if (drive.DriveType == DriveType.Fixed)
                {
                    // Multiplying by 1.0 forces floating-point division, so 536870912 free bytes
                    // gives 0.50 GB rather than 0.
                    double freeSpaceGB = drive.TotalFreeSpace / (1.0 * BYTES_PER_GIGABYTE);
                    double sizeGB = drive.TotalSize / (1.0 * BYTES_PER_GIGABYTE);
                    // The int cast truncates, so a drive with 19.9 percent free reports 19 and
                    // counts as low.
                    int percentFree = (int)(100.0 * (freeSpaceGB / sizeGB));

                    if (percentFree < MINIMUM_DRIVE_SPACE_THRESHOLD_PERCENT) lowFreeSpace = true;

                    RecordExecutionStep(string.Format("Drive {0} has {1:F2} GB ({2:F0}%) available out of {3:F2} GB", drive.Name, freeSpaceGB, percentFree, sizeGB, AppController.WorkstationName));

                    if (resultsBuilder.Length > 0) resultsBuilder.Append(", ");
                    resultsBuilder.AppendFormat("{0}-{1}%", drive.Name, percentFree);

                    // Add to the details 
                    detailsBuilder.AppendFormat("  Drive {0} has {1:F2} GB ({2:F0}%) available out of {3:F2} GB{4}", drive.Name, freeSpaceGB, percentFree, sizeGB, Environment.NewLine);
                }
            }

            if (lowFreeSpace) TaskEmailMessage.SendMessageToSystemAdministrator(string.Format("Low Drive Space Notification for: {0}", AppController.WorkstationName), detailsBuilder.ToString(), System.Net.Mail.MailPriority.High);
        }
    }
}
