/*
 * The login screen, bound to itself, checks that the phone and password fields are filled, keeps
 * only the digits of the phone and sends them with the password to the auth service. On success it
 * saves the returned user and swaps the app's root page to the account view. The forgot-password
 * command makes a random five-digit code and has the user model send it for the entered phone. It
 * then opens the reset page carrying that code with the returned email and token.
 */
using System;
using System.Security.Cryptography;
using QualaLin.CustomComponents;
using QualaLin.DbEntities;
using QualaLin.Model;
using QualaLin.Service;
using CoreBase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QualaLin.Constants;
using QualaLin.ViewModels;
using QualaLin.Views.User;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public Command ForgetPassword { get; set; }
        
        public string LogoURI { get; set; } = AppConstants.URL + "content/" + AppConstants.STORE_ID + "/logo.png";

        public LoginPage()
        {
            // The command is assigned before the binding context is set, so the XAML binding reads
            // it then; the property raises no change notice if it is replaced later.
            ForgetPassword = new Command(async () =>
            {
                if (String.IsNullOrEmpty(Login.Text))
                {
                    MessageLabel.Text = "Введите номер телефона";
                    MessageLabel.IsVisible = true;
                    return;
                }
                
                MessageLabel.IsVisible = false;

                var randomBytes = new byte[4];
                using (var rng = RandomNumberGenerator.Create())
                    rng.GetBytes(randomBytes);
                // The remainder is 0 to 88887, so the code runs from 11111 to 99998 and always has
                // five digits; a random value of 100000 gives 11112, then code 22223.
                var code = (11111 + (int)(BitConverter.ToUInt32(randomBytes, 0) % 88888)).ToString();

                var model = new AppUserModel(Xamarin.Forms.Application.Current);

                var result = await model.SendVerificationCode(Login.Text, code);

                if (!result.IsSuccess)
                {
                    MessageLabel.Text = result.Message;
                    MessageLabel.IsVisible = true;
                    return;
                }
    
                await Navigation.PushAsync(new ForgetPassword(new ForgetPasswordViewModel
                {
                    Code = code, Email = result.Value.Email, Phonenumber = Login.Text, Token = result.Value.Token
                }));
            });
            InitializeComponent();

            this.BindingContext = this;
        }

        private async void Login_Clicked(object sender, EventArgs e)
        {
            MessageLabel.IsVisible = false;

            // Any character that parses as a number is kept, so "+7 (912) 345" becomes "7912345".
            var digitsOnly = "";
            var phone = Login.Text ?? "";

            for (int i = 0; i < phone.Length; i++)
                if (int.TryParse(phone[i].ToString(), out _))
                    digitsOnly += phone[i].ToString();

            // Validate checks the raw field text rather than the digits, and it shows its own
            // message when it fails.
            if (!Validate()) return;

            var authService = new AuthService();

            var result = await authService.Login(digitsOnly, Password.Text);

            if (result.IsSuccess)
            {
                // The result value is cast to AppUser before it is saved.
                var user = (AppUser) result.Value;

                await AppStorage.SaveAppUser(Xamarin.Forms.Application.Current, user, false);
                // Assigning MainPage replaces the whole navigation root, so the login page is not
                // left on a back stack.
                Xamarin.Forms.Application.Current.MainPage = new MainPage("USER_ACCOUNT");

                // log
                await LogService.Log("Пользователь залогинился", Enums.LogLevels.Info, Enums.LogSections.AppLog, "");
            }
            else
            {
                MessageLabel.Text = "Введен неверный логин или пароль";
                MessageLabel.IsVisible = true;
            }
        }

        private async void Registration_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new Registration());
        }

        private bool Validate()
        {
            var error = "";

            if (string.IsNullOrEmpty(Login.Text)) error += "логин";
            // When both fields are empty, one message names both of them; when only the password
            // is missing, it names the password alone.
            if (string.IsNullOrEmpty(Password.Text) && error.Length > 0) error += "и пароль";
            else if (string.IsNullOrEmpty(Password.Text)) error += "пароль";


            if (error.Length > 0)
            {
                MessageLabel.Text = "Пожалуйста, введите " + error;
                MessageLabel.IsVisible = true;
                return false;
            }

            return true;
        }
    }
}
