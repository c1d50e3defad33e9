/*
 * Loads store information for the app. The store record and its list of points are each fetched
 * once and then served from the application properties. Settings are fetched on every call and
 * stored under APP_SETTINGS only when the request succeeds. Store and points are cached whatever
 * the call's outcome, so a failed first fetch is not retried.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Service;
using CoreBase;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using QualaLin.Constants;
using Xamarin.Forms.Internals;

namespace QualaLin.Model
{
    public class StoreModel
    {
        const string KEY = "STORE";
        const string KEY_POINTS = "STORE_POINTS";

        private CommonService _service;

        public StoreModel()
            => _service = new CommonService();

        public async Task<Store> GetAsync()
        {
            if (!Application.Current.Properties.ContainsKey(KEY))
            {
                CallCounter.Called("GET_STORE");

                var result = await _service.GetStore();

                Application.Current.Properties[KEY] = result.Value;
                return result.Value;
            }
            else
                return Application.Current.Properties[KEY] as Store;
        }

        public async Task<ObservableCollection<StorePoint>> GetStorePointsAsync()
        {
            if (!Application.Current.Properties.ContainsKey(KEY_POINTS))
            {
                var result = await _service.GetStorePoints(1);

                Application.Current.Properties[KEY_POINTS] = result.Value;
                return result.Value;
            }
            else
                return Application.Current.Properties[KEY_POINTS] as ObservableCollection<StorePoint>;
        }

        /// <summary>
        /// Returns null on failure and leaves any earlier APP_SETTINGS entry in place.
        /// </summary>
        public async Task<Settings> GetSettings()
        {
            var (success, appSettings) = await new CommonService().GetSettings();
            if (success)
            {
                Application.Current.Properties["APP_SETTINGS"] = appSettings;
                return appSettings;
            }

            return null;
        }
    }
}
