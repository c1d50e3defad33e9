/*
 * Holds the data of a password-recovery flow, where Email returns a masked form of the stored
 * address instead of the raw value.
 */
using System.Text;

namespace QualaLin.ViewModels
{
    public class ForgetPasswordViewModel
    {
        private string email;

        public string Email
        {
            get
            {
                StringBuilder stringBuilder = new StringBuilder(email);
                for (int i = 1; i < stringBuilder.Length; i++)
                {
                    if (stringBuilder[i] == '@')
                    {
                        break;
                    }

                    stringBuilder[i] = '*';
                }

                return stringBuilder.ToString();
            }
            set
            {
                email = value;
            }
        }

        public string Phonenumber { get; set; }

        public string Code { get; set; }

        public string Token { get; set; }

        public ForgetPasswordViewModel()
        {

        }
    }
}
