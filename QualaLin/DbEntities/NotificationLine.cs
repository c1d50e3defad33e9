/*
 * A notification for a user in a store. DateDisplay is stored separately and is not derived from
 * Date.
 */
using System;

namespace QualaLin.DbEntities
{
    public class NotificationLine
    {
        public string AppUserId { get; set; }
        public string StoreId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public global::Enums.NotifyLevel NotifyLevel { get; set; }
        public DateTime Date { get; set; }
        public string DateDisplay { get; set; }
    }
}
