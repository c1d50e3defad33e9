/*
 * Handles the registration form: the user fills in phone, email, first and last name and a
 * password typed twice, which the page reads from a bound view model. Next does nothing until the
 * terms toggle has been switched on. It then checks every field and shows a message under each bad
 * one. When all pass, it strips the phone to digits and asks the auth service to verify it. The
 * returned code either opens a modal phone-confirmation page, sharing the same view model, or
 * registers, logs in and saves the user at once.
 */
using System;
using QualaLin.Constants;
using QualaLin.Masks;
using QualaLin.Service;
using QualaLin.ViewModels;
using CoreBase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Registration : ContentPage
    {
        /// <summary>
        /// Set as the binding context in the constructor. Later it also receives the digit-only
        /// phone, the verification Code and StoreId before being passed on to
        /// RegistrationPhoneValidation.
        /// </summary>
        public RegistrationViewModel RegistrationViewModel { get; set; }
        public Command OpenDoc { get; set; }
        public Command AgreeWithTerms { get; set; }
        /// <summary>
        /// Starts false, so Next_Clicked returns at once until AgreeWithTerms has run an odd number
        /// of times.
        /// </summary>
        public bool UserAgreeWithTerms { get; set; }

        public Registration()
        {
            RegistrationViewModel = new RegistrationViewModel();
            this.BindingContext = RegistrationViewModel;
            this.AgreeWithTerms = new Command(() =>
            {
                // Each run flips the flag. A transparent check mark hides it, and the Next button
                // turns grey (cccccc) while the terms are not accepted.
                UserAgreeWithTerms = !UserAgreeWithTerms;
                CheckAgreements.TextColor = UserAgreeWithTerms ? Color.Black : Color.Transparent;
                NextBtn.TextColor =NextBtn.BorderColor = UserAgreeWithTerms ? Color.Red : Color.FromHex("cccccc");
            });
            // The commands are created before InitializeComponent, so they already exist when the
            // controls are built.
            this.OpenDoc = new Command(async () => {
                await Navigation.PushAsync(new Docs(AppConstants.URL + "Docs/PersonalData/" + AppConstants.STORE_ID));
            });
            InitializeComponent();
        }

        /// <summary>
        /// Every field is checked without stopping early, so each message is refreshed on every
        /// press. Any failure clears ok, and the server is reached only when all checks pass.
        /// </summary>
        async void Next_Clicked(object sender, EventArgs e)
        {
            // Returns without showing any message.
            if (!UserAgreeWithTerms)
            {
                return;
            }
            bool ok = true;
            if (string.IsNullOrEmpty(RegistrationViewModel.Phonenumber))
            {
                PhonenumberMsg.IsVisible = true;
                PhonenumberMsg.Text = "Необходимо ввести номер телефона";
                ok = false;
            }
            else
            {

                if (!string.IsNullOrEmpty(RegistrationViewModel.Phonenumber))
                {
                    // The || short-circuits, so a value shorter than 18 characters never reaches
                    // the [4] index. The fifth character of the formatted text must be '9'.
                    if ((RegistrationViewModel.Phonenumber.Length < 18)|| (RegistrationViewModel.Phonenumber[4] != '9'))
                    {
                        PhonenumberMsg.IsVisible = true;
                        PhonenumberMsg.Text = "Введите корректный номер телефона";
                        ok = false;
                    }
                    else
                    {
                        PhonenumberMsg.IsVisible = false;
                        PhonenumberMsg.Text = "";
                    }
                }
                else
                {
                    PhonenumberMsg.IsVisible = false;
                    PhonenumberMsg.Text = "";
                }

            }

            if (string.IsNullOrEmpty(RegistrationViewModel.Email))
            {
                EmailAddressMsg.IsVisible = true;
                EmailAddressMsg.Text = "Необходимо ввести электронную почту";
                ok = false;
            }
            else
            {
                // Format check by regular expression, see IsValidEmail.
                if(IsValidEmail(RegistrationViewModel.Email)==false)
                {
                    EmailAddressMsg.IsVisible = true;
                    EmailAddressMsg.Text = "Неверно введен электронная почта";
                    ok = false;
                }
                else
                {
                    EmailAddressMsg.IsVisible = false;
                    EmailAddressMsg.Text = "";
                }
            }

            if (string.IsNullOrEmpty(RegistrationViewModel.Name))
            {
                NameMsg.IsVisible = true;
                NameMsg.Text = "Необходимо ввести имя";
                ok = false;
            }
            else
            {
                NameMsg.IsVisible = false;
                NameMsg.Text = "";
            }

            if (string.IsNullOrEmpty(RegistrationViewModel.Lastname))
            {
                LastnameMsg.IsVisible = true;
                LastnameMsg.Text = "Необходимо ввести фамилию";
                ok = false;
            }
            else
            {
                LastnameMsg.IsVisible = false;
                LastnameMsg.Text = "";
            }
            if (string.IsNullOrEmpty(RegistrationViewModel.Password))
            {
                PasswordMsg.IsVisible = true;
                PasswordMsg.Text = "Необходимо ввести папроль";
                ok = false;
            }
            else
            {
               
                    // Only the length is checked here, with at least 5 characters. The match
                    // against the repeat comes later.
                    if (RegistrationViewModel.Password.Length < 5)
                {
                    PasswordMsg.IsVisible = true;
                    PasswordMsg.Text = "Пароль должен содержать не менее 5 символов";
                    ok = false;
                }
                else
                {
                    PasswordMsg.IsVisible = false;
                    PasswordMsg.Text = "";
                }
            }
            if (string.IsNullOrEmpty(RegistrationViewModel.PasswordRepeat))
            {
                PasswordRepeatMsg.IsVisible = true;
                PasswordRepeatMsg.Text = "Необходимо ввести папроль";
                ok = false;
            }
            else
            {
               
                    if (RegistrationViewModel.PasswordRepeat.Length < 5)
                {
                    PasswordRepeatMsg.IsVisible = true;
                    PasswordRepeatMsg.Text = "Пароль должен содержать не менее 5 символов";
                    ok = false;
                }
                else
                {
                    PasswordRepeatMsg.IsVisible = false;
                    PasswordRepeatMsg.Text = "";
                }
            }

            // The match is tested only once every field is valid. On a mismatch both entry
            // controls are emptied and the same message appears under each.
            if (ok)
            {
                if (RegistrationViewModel.Password != RegistrationViewModel.PasswordRepeat)
                {
                    PasswordMsg.IsVisible = PasswordRepeatMsg.IsVisible = true;
                    this.Password.Text = this.PasswordRepeat.Text = "";
                    PasswordMsg.Text = PasswordRepeatMsg.Text = "Введенные пароли не совпадают";
                    ok = false;

                }
                else
                {
                    PasswordMsg.IsVisible = PasswordRepeatMsg.IsVisible = false;
                    PasswordMsg.Text = PasswordRepeatMsg.Text = "";
                }
            }

            if (ok)
            {
                string newPhone = "";
                // Keeps only characters that parse as an int on their own, that is single digits,
                // so "+1 (23) 4-5" becomes "12345".
                for(int i = 0; i< RegistrationViewModel.Phonenumber.Length; i++)
                {
                    int j = 0;
                    if(int.TryParse(RegistrationViewModel.Phonenumber[i].ToString(),out j))
                    {
                        newPhone += RegistrationViewModel.Phonenumber[i];
                    }
                }

                RegistrationViewModel.Phonenumber = newPhone;

                var authService = new AuthService();
                // Value is turned into a string and stored as Code. A failed result only shows its
                // message in a dialog, and the user stays on this page.
                OperationResult result = await authService.VerifyPhone(RegistrationViewModel.Phonenumber);
                if (!result.IsSuccess)
                {
                    Helpers.MessageBox.ShowDialog("", result.Message, "Закрыть", "").OnAccept(async () => { }).OnClose(null);

                }
                else
                {
                    RegistrationViewModel.Code = result.Value.ToString();
                    // "ALLOW_ANYONE" skips the phone-confirmation step and registers here
                    // directly.
                    if (RegistrationViewModel.Code != "ALLOW_ANYONE")
                    {
                        // Opened modally with the same view model, so that page has every entered
                        // field and the code.
                        await Navigation.PushModalAsync(new RegistrationPhoneValidation(RegistrationViewModel));
                    }
                    else
                    {
                        // StoreId is set only on this direct path.
                        RegistrationViewModel.StoreId = AppConstants.STORE_ID;
                        OperationResult result1 = await authService.Registration(RegistrationViewModel);
                        if (result1.IsSuccess)
                        {
                           
                            // Logs in with the digit-only phone and the password just registered,
                            // and casts Value to AppUser.
                            DbEntities.AppUser appUser = (DbEntities.AppUser)(await authService.Login(newPhone, RegistrationViewModel.Password)).Value;
                            await AppStorage.SaveAppUser(Application.Current, appUser, false);
                            // Replacing MainPage leaves the registration flow for the user-account
                            // page.
                            Application.Current.MainPage = new MainPage("USER_ACCOUNT");
                        }
                        else
                        {
                            Helpers.MessageBox.ShowDialog("", result1.Message, "Закрыть", "").OnAccept(async () => { }).OnClose(null);

                        }
                    }
                }
            }
        }

        private bool IsValidEmail(string email)
        {

            return System.Text.RegularExpressions.Regex.IsMatch
            (email, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z",
            System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        }
    }
}
