/*
 * Holds the fields of a registration form as plain settable strings, with no validation or change
 * notification.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;

namespace QualaLin.ViewModels
{
    public class RegistrationViewModel
    {
        public string Phonenumber { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string Lastname { get; set; }
        public string Password { get; set; }
        public string PasswordRepeat { get; set; }
        public string Code { get; set; }
        public string StoreId { get; set; }
    }
}
