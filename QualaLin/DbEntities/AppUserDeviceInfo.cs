/*
 * One device's registration for a user and store: device and OS names, app version, push token and
 * an optional last visit date.
 */
using System;

namespace QualaLin.DbEntities
{
    public class AppUserDeviceInfo
    {
        public string AppUserId { get; set; }
        public string StoreId { get; set; }
        public string DeviceId { get; set; }
        public string DeviceName { get; set; }
        public string OS { get; set; }
        public string AppVersion { get; set; }
        public string FCMToken { get; set; }
        public DateTime? LastVisitDate { get; set; }
    }
}
