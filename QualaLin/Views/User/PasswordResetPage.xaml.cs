/*
 * Sets a new password using the reset token given at construction. When both entered passwords
 * match, the token and new password go to AppUserModel.ResetPassword; success swaps the app's main
 * page to the user account view, and failure shows the returned message.
 */
using QualaLin.Model;
using System;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordResetPage
    {
        public string Token { get; set; }
        public PasswordResetPage(string token)
        {
            Token = token;
            InitializeComponent();
        }

        async void ChangePassword(object sender, EventArgs e)
        {
            // A mismatch shows an error and returns before the model is called.
            if (Password.Text != PasswordAgain.Text)
            {
                MessageLabel.Text = "Пароли не совпадают";
                MessageLabel.IsVisible = true;
                return;
            }

            // Hides any earlier error while the reset request runs.
            MessageLabel.IsVisible = false;
            var appUserModel = new AppUserModel(App.Current);
            var result = await appUserModel.ResetPassword(Token, Password.Text);

            if (result.IsSuccess)
            {
                // Replacing MainPage discards this page and its navigation.
                App.Current.MainPage = new MainPage("USER_ACCOUNT");
            }
            else
            {
                MessageLabel.Text = result.Message;
                MessageLabel.IsVisible = true;
                return;
            }

        }
    }
}
