/*
 * Plain holder for an Email and a Token, both set after default construction.
 */
namespace QualaLin.ViewModels
{
    public class PasswordResetViewModel
    {
        public string Email { get; set; }
        public string Token { get; set; }

        public PasswordResetViewModel()
        {

        }
    }
}
