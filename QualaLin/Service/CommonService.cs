/*
 * Reads store-wide data without a user token: the store record, the store points for a city, the
 * app settings and the delivery terms. ApiServerModel keeps the delivery terms result in app
 * Properties.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using CoreBase;
using System.Collections.ObjectModel;

namespace QualaLin.Service
{
	public class CommonService : BaseService
	{
		public async System.Threading.Tasks.Task<OperationResult<Store>> GetStore()
		{
			var (success, response) = await GetAsync("api/Store/Get/" + AppConstants.STORE_ID);
			return new OperationResult<Store>(response)
			{
				IsSuccess = success
			};
		}

		public async System.Threading.Tasks.Task<OperationResult<ObservableCollection<StorePoint>>> GetStorePoints(int cityId)
		{
			// The store id and the city id become path segments; cityId 3 gives
			// "api/Store/Points/{STORE_ID}/3".
			var (success, response) = await GetAsync($"api/Store/Points/{AppConstants.STORE_ID}/{cityId}");
			return new OperationResult<ObservableCollection<StorePoint>>(response)
			{
				IsSuccess = success
			};
		}

		public async System.Threading.Tasks.Task<OperationResult<Settings>> GetSettings()
		{
			// The app version is sent after the store id, so the settings are requested for this
			// build.
			var (success, response) = await GetAsync("api/Store/Settings/" + AppConstants.STORE_ID + "/" + AppConstants.Version);
			return new OperationResult<Settings>(response)
			{
				IsSuccess = success
            };
        }

        public async System.Threading.Tasks.Task<OperationResult<ObservableCollection<TextValue>>> GetDeliveryTerms()
        {
            var (success, response) = await GetAsync("api/Store/DeliveryTerms/" + AppConstants.STORE_ID );
            return new OperationResult<ObservableCollection<TextValue>>(response)
            {
                IsSuccess = success
            };
        }
    }
}
