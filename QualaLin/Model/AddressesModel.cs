/*
 * Loads the signed-in user's saved addresses through AddressesService and keeps the list in the
 * application's Properties dictionary under ADDRESSES, so repeated GetAsync calls reuse it. The
 * list is only fetched again after ClearAddressesCache removes the entry. DeleteAsync and PutAsync
 * call the service directly with the current user's token and leave the kept list untouched.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Service;
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace QualaLin.Model
{
    public class AddressesModel
    {
        private readonly Application app;
        public AddressesModel(Application app)
        {
            this.app = app;
        }

        const string ADDRESSES = "ADDRESSES";

        public async System.Threading.Tasks.Task<ObservableCollection<Address>> GetAsync()
        {
            // A fetch happens when the key is absent or holds null, so a stored null never counts
            // as a loaded list.
            if ( (app.Properties.ContainsKey(ADDRESSES) && app.Properties[ADDRESSES] == null) || (!app.Properties.ContainsKey(ADDRESSES))  )
            {
                CallCounter.Called("GET_ADDRESSES");

                // The token is read from the stored app user on every call, so it always matches
                // the current sign-in.
                var s = new AddressesService(AppStorage.GetAppUser(Application.Current).AccessToken);

                var (success, addresses) = await s.Get();
                // The returned list is stored whatever the success flag is; a null list here makes
                // the next call fetch again.
                Application.Current.Properties[ADDRESSES] = addresses;

                return addresses;
            }
            else
            {
                // `as` yields null if the stored object is of another type.
                return this.app.Properties[ADDRESSES] as ObservableCollection<Address>;
            }
        }

        public async System.Threading.Tasks.Task<CoreBase.OperationResult> DeleteAsync(int id)
        {
            var s = new AddressesService(AppStorage.GetAppUser(Application.Current).AccessToken);
            return await s.Delete(id);
        }

        public async System.Threading.Tasks.Task<CoreBase.OperationResult<int>> PutAsync(Address address)
        {
            var s = new AddressesService(AppStorage.GetAppUser(Application.Current).AccessToken);
            return await s.Put(address);
        }

        public void ClearAddressesCache()
        {
            // With the key gone, the next GetAsync takes the fetch branch.
            this.app.Properties.Remove(ADDRESSES);
        }
        
    }
}
