/*
 * Shows the user's saved addresses on a page that is its own binding source, so the XAML can reach
 * the list and the three commands. The constructor loads the user and the addresses from
 * AppStorage and flags as default the address whose Id equals the user's AddressId. It also
 * subscribes to "DEF_ADDR_CHANGED", which MakeDefault sends after a successful save, so every
 * subscribed page re-flags its default. OnAppearing then merges in stored addresses this page does
 * not list yet.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Linq;
using QualaLin.DbEntities;
using System.Collections.ObjectModel;
using QualaLin.Helpers;
using CoreBase;
using System;
using QualaLin.Model;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Addresses : ContentPage
    {
        public ObservableCollection<Address> AddressList { get; set; }
        public AppUser _AppUser { get; set; }
        public Command EditAddr { get; set; }
        public Command DeleteAddr { get; set; }
        public Command MakeDefault { get; set; }


        public Addresses()
        {
            BindingContext = this;
            _AppUser = AppStorage.GetAppUser(Xamarin.Forms.Application.Current);
            AddressList = AppStorage.GetAddresses(Xamarin.Forms.Application.Current);
            foreach (var d in AddressList)
            {
                d.IsDefault = _AppUser.AddressId == d.Id;
            }
            MessagingCenter.Subscribe<Page, Tuple<int, string>>(this, "DEF_ADDR_CHANGED", (page, tuple) =>
            {
                var (id, name) = tuple;
                foreach (var d in AddressList)
                {
                    d.IsDefault = id == d.Id;
                }
            });
            // The commands are plain auto-properties that raise no change notice, so they must be
            // assigned before InitializeComponent applies the XAML bindings.
            InitCommands();
            InitializeComponent();
        }
        void InitCommands()
        {
            EditAddr = new Command(async id =>
            {
                // The command parameter arrives as an object and Convert.ToInt32 turns it into an
                // int. If no Id matches, addr is null, which is the same value the add button
                // passes.
                var addr = AddressList.FirstOrDefault(x => x.Id == Convert.ToInt32(id));

                await Navigation.PushAsync(new AddingNewAddress(addr));

            });
            DeleteAddr = new Command(async id =>
            {
                Address address = AddressList.FirstOrDefault(x => x.Id == Convert.ToInt32(id));
                MessageBox.ShowDialog("Внимание", $"Удалить {address.AddressName} ?", "да", "отмена")
                    .OnAccept(async () =>
                    {
                        // The delete goes through AddressesModel first. The list and the synced
                        // storage change only when the result reports success.
                        var res = await new AddressesModel(Xamarin.Forms.Application.Current).DeleteAsync(Convert.ToInt32(id));
                        if (res.IsSuccess)
                        {
                            AddressList.Remove(AddressList.FirstOrDefault(x => x.Id == Convert.ToInt32(id)));
                            await AppStorage.SyncAddresses();
                        }
                    })
                    .OnClose();

            });
            MakeDefault = new Command(async _address =>
            {
                var address = _address as Address;

                MessageBox.ShowDialog("", $"Назначить адресом по умолчанию ?","Да", "Нет")
                    .OnAccept(async () =>
                    {
                        // The user's fields change in memory before the save. On success, the
                        // broadcast also reaches this page's own subscription, which re-flags
                        // IsDefault.
                        _AppUser.AddressId = address.Id;
                        _AppUser.FullAddress = address.FullAddress;

                        if ( (await AppStorage.SaveAppUser(Xamarin.Forms.Application.Current, _AppUser, true)).IsSuccess)
                        {
                            MessagingCenter.Send<Page, Tuple<int, string>>(this, "DEF_ADDR_CHANGED",
                                new Tuple<int, string>(address.Id, address.FullAddress));
                        }
                        else
                        {
                            MessageBox.ShowDialog(Title, "Произошла ошибка. Мы уже работаем над её скорейшим устранением", "Закрыть")
                                .OnAccept();
                        }
                    }).OnClose();
            });
        }
        async void Button_Clicked(object sender, EventArgs e)
        {
            // Passing null opens AddingNewAddress for a new entry rather than an edit.
            await Navigation.PushAsync(new AddingNewAddress(null));
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (AddressList != null)
            {
                foreach (var d in AppStorage.GetAddresses(Xamarin.Forms.Application.Current))
                {
                    // Matching is by AddressName, not Id. A stored address that shares a name with
                    // a listed one is skipped, and listed addresses are never removed here.
                    if (!AddressList.Any(x => x.AddressName == d.AddressName))
                        AddressList.Add(d);
                }
            }
        }
    }
}
