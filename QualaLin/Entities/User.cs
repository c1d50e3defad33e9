/*
 * A plain user record with a single full-name string and the address as text, with no change
 * notification.
 */
namespace QualaLin.Entities
{
    /// <summary>
    /// The user class
    /// </summary>
    public class User
    {
        public string Id { get; set; }
        public string Fullname { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Address { get; set; }
    }
}
