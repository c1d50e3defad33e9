/*
 * A banner image for a store; LinkType and LinkId give its target, and OrderIndex gives its
 * position.
 */
namespace QualaLin.DbEntities
{
   public class Banner
    {
        public string Id { get; set; }
        public string StoreId { get; set; }
        public string ImageURI { get; set; }
        public byte LinkType { get; set; }
        public string LinkId { get; set; }
        public byte OrderIndex { get; set; }
    }
}
