/*
 * A user account page that loads the stored user, wires account commands, and lets the user edit
 * and save their profile. The constructor builds the delete and store-points commands, applies
 * settings-driven visibility to an extra-data field, and starts a device-info report and a message
 * refresh without waiting for either. It listens for store-point and default-address change
 * messages so the view model stays current while the page is alive. Logging out and a successful
 * account deletion both clear the stored user and replace the main page. Saving merges the entry
 * fields with identifiers from the stored user.
 */
using QualaLin.CustomComponents;
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.ViewModels;
using Plugin.FirebasePushNotification;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserAccount : ContentPage
    {
        public AppUser _AppUser { get; set; }
        public UserAccountViewModel ViewModel { get; set; }
        public Command OpenStorePointsPage { get; }

        public Command DeleteAccount { get; }
        /// <summary>
        /// The field initializer runs before the constructor body, so Settings is ready for the
        /// checks and message updates below.
        /// </summary>
        public Settings Settings = AppStorage.Settings(Application.Current);

        public UserAccount()
        {
            OpenStorePointsPage = new Command(async () => {
                await Navigation.PushAsync(new StorePointsList());
            });

            // Deletion needs confirmation: only a successful server response clears local data and
            // resets navigation; otherwise the server's message is shown and the user stays signed
            // in.
            DeleteAccount = new Command(async () => {

                MessageBox.ShowDialog("Внимание", "Вы действительно хотите удалить аккаунт ?", "да", "отмена").OnAccept(async () => {

                    QualaLin.Model.AppUserModel appUserModel = new QualaLin.Model.AppUserModel(Application.Current);
                    var response = await appUserModel.DeleteAccount();
                    if (response.IsSuccess)
                    {
                        AppStorage.DeleteAppUser(Application.Current);
                        Application.Current.MainPage = new MainPage("HOME");
                    }
                    else
                    {
                        MessageBox.ShowDialog("Возникла ошибка", response.Message, "Закрыть", "").OnAccept(null);
                    }
                }).OnClose(null);

            });

            _AppUser = AppStorage.GetAppUser(Application.Current, false, "");
            Diagnostics.Show();

            ViewModel = new UserAccountViewModel(Navigation);
            // ViewModel is created first so it can be bound right after; the named XAML elements
            // used below exist only after InitializeComponent.
            InitializeComponent();
            BindingContext = ViewModel;

            if (Settings.ExtraDataEnabled)
            {
                ExtraDataWrapper.IsVisible = true;
                ExtraDataTitle.Text = Settings.ExtraDataTitle;

                // The length limit depends on the platform: 3 on iOS, 11 on Android, and other
                // platforms keep the entry's default.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    ExtraData.MaxLength = 3;
                }
                else if (Device.RuntimePlatform == Device.Android)
                {
                    ExtraData.MaxLength = 11;
                }
            }


            // Send statitics 
            Task.Run(async () =>
            {
                var infoResponse = await new Model.StatsModel().AppUserDeviceInfo(CrossFirebasePushNotification.Current.Token);
            });



            // Update user messages 
            Device.BeginInvokeOnMainThread(async () =>
            {
                var result = await new Model.AppUserModel(Application.Current).GetMessages();

                // Stored messages are replaced only when the result has items, so a null or empty
                // result keeps the previous list.
                if (result != null && result.Count > 0)
                {
                    Settings.Messages = new List<AppUserMessage>();
                    Settings.Messages.AddRange(result);
                }
            });


            // update address 
            ViewModel.UpdateAddress();

            // subscribe event on Store Point changed 
            MessagingCenter.Subscribe<Page, Tuple<int, string>>(this, "STORE_POINT_CHANGED", (page, tuple) =>
            {
                // Only the name (Item2) is used; the id in Item1 is ignored here.
                ViewModel.StorePointName = tuple.Item2;
            });

            // subscribe event on Default Address changed 
            MessagingCenter.Subscribe<Page, Tuple<int, string>>(this, "DEF_ADDR_CHANGED", (page, tuple) =>
            {
                ViewModel.UpdateAddress();
            });



            ToolbarItem toolbarItem = new ToolbarItem
            {
                Text = "выйти",
                Order = ToolbarItemOrder.Secondary,
                Priority = 0,
            };

            // Logging out clears only the stored user, with no server call, then returns to the
            // home page.
            toolbarItem.Clicked += (sender, e) => {
                AppStorage.DeleteAppUser(Application.Current);
                Application.Current.MainPage = new MainPage("HOME");
            };
            ToolbarItems.Add(toolbarItem);
        }


        private async void SaveUserData_Clicked(object sender, EventArgs e)
        {
            AppUser user = AppStorage.GetAppUser(Application.Current, false, "");

            // This local shadows the _AppUser property, so the property keeps its constructor-time
            // value. Id, AccessToken and StorePointId come from storage, not from the form.
            AppUser _AppUser = new AppUser()
            {
                Id = user.Id,
                AccessToken = user.AccessToken,
                Name = NameEntry.Text,
                Lastname = LastnameEntry.Text,
                Phonenumber = PhoneEntry.Text,
                Email = EmailEntry.Text,
                AddressId = ViewModel.AddressId,
                StorePointId = user.StorePointId,
                FullAddress = ViewModel.Address,
                ExtraData = ExtraData.Text
            };

            var r = await AppStorage.SaveAppUser(Application.Current, _AppUser, true);
            // The dialog reports only success or failure; on failure the response's message is not
            // shown.
            if (r.IsSuccess)
            {
                MessageBox.ShowDialog(this.Title, "Изменения успешно применены!", "Закрыть", "").OnAccept(null);
            }
            else
            {
                MessageBox.ShowDialog(this.Title, "Произошла ошибка. Мы уже работаем над её скорейшим устранением", "Закрыть", "").OnAccept(null);
            }
        }
    }
}
