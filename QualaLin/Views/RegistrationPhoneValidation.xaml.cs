/*
 * Phone check page for registration: it requests a verification call for the entered number,
 * stores the returned code in the view model, and completes registration once the user types the
 * matching four digits. Resend attempts and the ban end time are static, so they persist across
 * every instance of this page. A successful registration is followed by a login, and the logged-in
 * user becomes the app's main page.
 */
using System;
using QualaLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QualaLin.Service;
using QualaLin.Helpers;
using CoreBase;
using QualaLin.Constants;
using System.Net.Http;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationPhoneValidation : ContentPage
    {
        public RegistrationPhoneValidation(RegistrationViewModel model)
        {
            // A resend is allowed only while the ban time has passed; otherwise the wait message
            // is shown and no request is made.
            ResendCode = new Command(async () =>
            {
                if (EndOfBan < DateTime.Now)
                {
                    // The counter starts at 1, so the first cycle allows two resends (2, 3) and
                    // the third press (4) starts the ban; after the reset to 0, three resends are
                    // allowed.
                    if (++SmsVerifyCounter > 3)
                    {
                        SmsVerifyCounter = 0;
                        // Sets the time before which further resends are refused by the check
                        // above.
                        EndOfBan = DateTime.Now.AddMinutes(minutesOfBan);

                        MessageBox.ShowDialog("", $"Повторно звонок можно отправить через {minutesOfBan} мин", "Закрыть", "")
                            .OnAccept(async () =>
                            {
                                return;
                            })
                            .OnClose(null);
                    }

                    else
                    {
                        AuthService service = new AuthService();
                        var result = await service.VerifyPhone(model.Phonenumber);

                        // Keeps the code returned by the service so the text handler below can
                        // compare it with what the user types.
                        ViewModel.Code = result.Value.ToString();
                        MessageBox.ShowDialog("", $"Вот-вот должен поступить звонок", "Закрыть", "")
                            .OnAccept(async () =>
                            {
                                return;
                            })
                            .OnClose(null);
                    }
                }
                else 
                    MessageBox.ShowDialog("", $"Повторно звонок можно отправить через {minutesOfBan} мин", "Закрыть", "")
                            .OnAccept(async () =>
                            {
                                return;
                            })
                            .OnClose(null);
            });

            GoBack = new Command(() =>
            {
                Navigation.PopModalAsync();
            });
            InitializeComponent();

            ViewModel = model;
        }

        /// <summary>
        /// Static, so the attempt count and ban survive closing and reopening this page.
        /// </summary>
        private static int SmsVerifyCounter = 1;
        private static DateTime EndOfBan = DateTime.Now;
        private byte minutesOfBan = 5;

        public RegistrationViewModel ViewModel { get; }
        public Command GoBack { get; set; }
        public Command ResendCode { get; set; }


        private async void LastNumbers_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Acts only when exactly four characters are entered and they equal the stored code.
            if (LastNumbers.Text.Length == 4 && LastNumbers.Text.ToString() == ViewModel.Code)
            {
                var service = new AuthService();
                ViewModel.StoreId = AppConstants.STORE_ID;

                var resultReg = await service.Registration(ViewModel);
                if (resultReg.IsSuccess)
                {
                    // Registration alone does not sign in; the same phone and password are used
                    // for the login.
                    var resultLogin = await service.Login(ViewModel.Phonenumber, ViewModel.Password);
                    var oU = (DbEntities.AppUser)resultLogin.Value;
                    // Saving the user and swapping the main page run on the UI thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await AppStorage.SaveAppUser(Application.Current, oU, false);
                        Application.Current.MainPage = new MainPage("USER_ACCOUNT");
                    });
                }
                else
                    MessageBox.ShowDialog("", resultReg.Message, "Закрыть", "")
                            .OnAccept(async () =>
                            {
                                return;
                            })
                            .OnClose(null);
            }
        }
    }
}
