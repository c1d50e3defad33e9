/*
 * One app visit record: store, user, visit time, device, OS, app version, and a location as float
 * latitude and longitude.
 */
using System;

namespace QualaLin.DbEntities
{
    public class Traffic
    {
        public string StoreId { get; set; }
        public string AppUserId { get; set; }
        public DateTime VisitDate { get; set; }
        public string DeviceName { get; set; }
        public string Os { get; set; }
        public float Lat { get; set; }
        public float Long { get; set; }
        public string AppVersion { get; set; }
    }
}
