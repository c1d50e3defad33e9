/*
 * A message with a title for one user in one store.
 */
namespace QualaLin.DbEntities
{
    public class AppUserMessage
    {
        public string StoreId { get; set; }
        public string AppUserId { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
    }
}
