/*
 * Password-reset code page: it compares a typed five-character code with the view model's code
 * and, on a match, opens the reset page with the view model's token. A resend command limits how
 * often resends can be asked for, using a counter and a ban end time that are static, so the limit
 * carries over between page instances. The page binds to itself, so XAML sees its commands and
 * view model.
 */
using QualaLin.CustomComponents;
using QualaLin.Helpers;
using QualaLin.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPassword : ContentPage
    {
        /// <summary>
        /// Starts at 1, so the first cycle allows two resends (counter 2, 3) before the third press
        /// reaches 4 and triggers the ban.
        /// </summary>
        private static int EmailVerifyCounter = 1;
        private byte minutesOfBan = 5;
        private static DateTime EndOfBan = DateTime.Now;
        public Command GoBack { get; set; }
        public Command ResendCode { get; set; }
        public ForgetPasswordViewModel ViewModel { get; set; }
        public ForgetPassword(ForgetPasswordViewModel viewModel)
        {


            ViewModel = viewModel;
            ResendCode = new Command(async () =>
            {
                
                if (EndOfBan < DateTime.Now)
                {
                    if (++EmailVerifyCounter > 3)
                    {
                        // Reset to 0 rather than 1, so each later cycle allows three resends (1,
                        // 2, 3) before the ban.
                        EmailVerifyCounter = 0;
                        EndOfBan = DateTime.Now.AddMinutes(minutesOfBan);
                    MessageBox.ShowDialog("", $"Повторно код можно отправить через {minutesOfBan} мин", "Закрыть", "").OnAccept(async () =>
                    {
                        
                    }).OnClose(null);
                }
                    else
                    {
                        MessageBox.ShowDialog("", "Мы отправили код на эл. адрес " + ViewModel.Email, "Закрыть", "").OnAccept(async () =>
                        {

                        }).OnClose(null);
                    }

                }
                else
                {
                    MessageBox.ShowDialog("", $"Повторно звонок можно отправить через {minutesOfBan} мин", "Закрыть", "").OnAccept(async () =>
                    {
                        
                    }).OnClose(null);
                }
                        
            });
            GoBack = new Command(async () =>
            {
                await Navigation.PopAsync();
            });
            InitializeComponent();
            // Must follow InitializeComponent so bindings resolve against this page's properties.
            this.BindingContext = this; 
        }
        private async void VerifyCode_TextChanged(object sender, TextChangedEventArgs e)
        {

            // A mismatch only shows an error once exactly five characters are typed.
            if (VerifyCode.Text.Length == 5 && VerifyCode.Text.ToString() == ViewModel.Code)
            {
                await Navigation.PushAsync(new PasswordResetPage(ViewModel.Token));

            }
            else if (VerifyCode.Text.Length == 5 && VerifyCode.Text.ToString() != ViewModel.Code)
            {
                MessageBox.ShowDialog("", "Введён неверный код. Попробуйте ещё раз", "Закрыть", "").OnAccept(async () =>
                {

                }).OnClose(null);
            }
        }

    }
}
