/*
 * Page for creating or editing a delivery address, with the page bound to that address so the form
 * edits it in place. The constructor loads the stored app user and wraps either the given address
 * or a new one. Saving validates the address, puts it through AddressesModel, keeps the returned
 * id, resyncs stored addresses and saves the user. Making it the default is only possible once the
 * address has a non-zero id. When the address is or becomes the default, the page broadcasts
 * DEF_ADDR_CHANGED with its id and full address so subscribers can update.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Model;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddingNewAddress : ContentPage
    {
        public AppUser _AppUser { get; set; }

        public Address Addr { get; set; }
        public AddingNewAddress(Address address = null)
        {
            _AppUser = AppStorage.GetAppUser(Application.Current, false, "");
            // A null argument means a new address, which also selects the page title.
            Title = address == null ? "Добавление адреса" : "Редактирование адреса";
            Addr = address ?? new Address();
            BindingContext = Addr;

            InitializeComponent();
        }

        private async void Button_Clicked(object sender, EventArgs e)
        {
            if (!Addr.IsValid())
            {
                MessageBox.ShowDialog("Ошибка", "Адрес доставки указан неверно!", "Закрыть").OnAccept();

                return;
            }

            var addressesModel = new AddressesModel(Application.Current);

            var result = await addressesModel.PutAsync(Addr);
            if (result.IsSuccess)
            {
                // Storing the returned id lets ButtonMakeDefault_Clicked pass its zero-id check
                // afterwards.
                Addr.Id = result.Value;

                await AppStorage.SyncAddresses();

                _ = await AppStorage.SaveAppUser(Application.Current, _AppUser, false);

                MessageBox.ShowDialog(Title, "Адрес успешно сохранен!", "Закрыть").OnAccept();

                // The default-change message is sent only when the saved address has IsDefault
                // set.
                if(Addr.IsDefault)
                    MessagingCenter.Send<Page, Tuple<int, string>>(this, "DEF_ADDR_CHANGED", new Tuple<int, string>(Addr.Id, Addr.FullAddress));

            }
        }

        private async void ButtonMakeDefault_Clicked(object sender, EventArgs e)
        {
            // An id of 0 means the address was never saved, so the button does nothing until Save
            // has succeeded.
            if (Addr.Id == 0)
                return;

            _AppUser.AddressId = Addr.Id;
            _AppUser.FullAddress = Addr.FullAddress;

            var result = await AppStorage.SaveAppUser(Application.Current, _AppUser, true);
            if (result.IsSuccess)
            {
                MessageBox.ShowDialog(Title, "Изменения успешно применены!", "Закрыть").OnAccept();
                MessagingCenter.Send<Page, Tuple<int, string>>(this, "DEF_ADDR_CHANGED", new Tuple<int, string>(Addr.Id, Addr.FullAddress));
            }
            else
            {
                MessageBox.ShowDialog(Title, "Произошла ошибка. Мы уже работаем над её скорейшим устранением", "Закрыть").OnAccept();
            }
        }
    }
}
