/*
 * Fetches banners from BannerService on the first call and keeps them in the application
 * properties under a fixed key; later calls return the kept collection without a request.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Service;
using CoreBase;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QualaLin.Model
{
    public class BannersModel
    {
        const string KEY = "BANNERS";

        public BannersModel() { }
        
        public async Task<ObservableCollection<Banner>> GetAsync()
        {
            if (!Application.Current.Properties.ContainsKey(KEY))
            {
                CallCounter.Called("GET_BANNERS");

                var appUser = AppStorage.GetAppUser(Application.Current);
                var service = new BannerService();
                var result = await service.Get();

                // The value is stored whatever the call's outcome, so later calls return it
                // without asking the server again.
                Application.Current.Properties[KEY] = result.Value;
                return result.Value;
            }
            else
                return Application.Current.Properties[KEY] as ObservableCollection<Banner>;
        }
    }
}
