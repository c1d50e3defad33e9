/*
 * Backs the user account page: the constructor marks the view busy and starts a background load of
 * the user, the saved addresses and the store points, which fills the bound text properties and
 * clears IsBusy. The shown address falls back to the first saved one and is written back to the
 * stored user when it differs. UpdateAddress later rereads the user and addresses to refresh the
 * shown address, and a command opens the addresses page.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Model;
using QualaLin.Service;
using QualaLin.Views;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QualaLin.ViewModels
{
    public class UserAccountViewModel : INotifyPropertyChanged
    {
        private string storePointName;
        private bool isBusy;
        private string userName;

        public string UserName 
        { 
            get => userName;
            set
            {
                userName = value; 
                OnPropertyChanged();
            }
        }

        private string userLastname;

        public string UserLastname
        {
            get => userLastname;
            set
            {
                userLastname = value;
                OnPropertyChanged();
            }
        }

        private string phonenumber;

        public string Phonenumber
        {
            get => phonenumber;
            set
            {
                phonenumber = value;
                OnPropertyChanged();
            }
        }
        private string email;

        public string Email
        {
            get => email;
            set
            {
                email = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Id of the address shown in Address; it is set without a change notification.
        /// </summary>
        public int AddressId { get; set; }

        public Command OpenAddressesPage { get; set; }
        private string address;

        public string Address
        {
            get => address;
            set
            {
                address = value;
                OnPropertyChanged();
            }
        }


        public string StorePointName
        {
            get => storePointName;
            set
            {
                storePointName = value;
                OnPropertyChanged();
            }
        }

        public bool IsBusy
        {
            get => isBusy;
            set
            {
                isBusy = value;
                OnPropertyChanged();
            }
        }
        string extraData;
        public string  ExtraData
        {
            get => extraData; set
            {
                extraData = value;
                OnPropertyChanged();
            }
        }
        public INavigation Navigation { get; }
        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public UserAccountViewModel(INavigation navigation)
        {
            // Set before the background load starts, so the page shows as busy until that load
            // ends.
            IsBusy = true;
            LoadData();
            // Navigation is assigned after the load is started; only the command below reads it,
            // when it runs.
            Navigation = navigation;

            OpenAddressesPage = new Command(() =>
            {
                // The push is not awaited, so the command returns before the page is shown.
                Navigation.PushAsync(new Addresses());
            });
        }

        private void LoadData()
        {
            _ = Task.Run(async () =>
            {
                try
                {
                    var modelAppUsers = new AppUserModel(Application.Current);
                    var modelAddresses = new AddressesModel(Application.Current);
                    var storeModel = new StoreModel();
                    // The three loads run one after another; an exception in any of them skips the
                    // rest and is logged in the catch below.
                    var storePoints = await storeModel.GetStorePointsAsync();
                    var appUser = await modelAppUsers.GetAsync("");
                    var addresses = await modelAddresses.GetAsync();

                    // IsBusy is cleared once loading ends, whatever the outcome.
                    if (!appUser.IsNull)
                    {
                        UserName = appUser.Name;
                        UserLastname = appUser.Lastname;
                        Phonenumber = appUser.Phonenumber;
                        Email = appUser.Email;
                        if (addresses.Count > 0)
                        {
                            // Uses the user's saved address when it is in the list, otherwise the
                            // first address: with addresses 3 and 7 and a saved id of 9, address 3
                            // is shown.
                            var curAddress = addresses.Any(x => x.Id == appUser.AddressId) ? addresses.First(x => x.Id == appUser.AddressId): addresses.First();
                            Address = curAddress.FullAddress;
                            AddressId = curAddress.Id;

                            // The fallback choice is stored back, so later reads of the user see
                            // the same address.
                            if(appUser.AddressId != curAddress.Id)
                            {
                                appUser.AddressId = curAddress.Id;
                                await AppStorage.SaveAppUser(Application.Current, appUser, true);
                            }
                        }
                        // res is null if the store point list is empty.
                        var res = storePoints.FirstOrDefault(x => x.Id == appUser.StorePointId) ?? storePoints.FirstOrDefault();
                        // Sets both the shown name and the user object's copy; the user is not
                        // saved again here.
                        StorePointName = appUser.StorePointName = res?.Address;
                        ExtraData = appUser.ExtraData;
                        IsBusy = false;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged rather than rethrown; since this runs inside Task.Run,
                    // nothing else observes them.
                    await LogService.Log(ex.ToLogString(), Enums.LogLevels.Error, Enums.LogSections.AppLog);
                }
                finally
                {
                    IsBusy = false;
                }
            });
        }

        /// <summary>
        /// Declared async void, so callers cannot await it and its exceptions are not returned to
        /// them.
        /// </summary>
        public async void UpdateAddress()
        {
            var modelAppUsers = new AppUserModel(Application.Current);
            var modelAddresses = new AddressesModel(Application.Current);
            var appUser = await modelAppUsers.GetAsync("");
            var addresses = await modelAddresses.GetAsync();

            if (!appUser.IsNull)
            {
                if (addresses.Count > 0)
                {
                    AddressId = appUser.AddressId;
                    // When the user's address id is not among the saved addresses, Address becomes
                    // null while AddressId still takes the user's id; with no saved addresses,
                    // both stay unchanged.
                    Address = addresses.FirstOrDefault(x => x.Id == appUser.AddressId)?.FullAddress;
                }
            }

        }
    }
}
