/*
 * Fetches the store's banner list from the common route and returns it as a typed result. No token
 * is sent.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using CoreBase;
using System.Collections.ObjectModel;

namespace QualaLin.Service
{
	public class BannerService : BaseService
	{
		public async System.Threading.Tasks.Task<OperationResult<ObservableCollection<Banner>>> Get()
		{
            var (success, response) = await GetAsync("api/Common/GetBanners/" + AppConstants.STORE_ID);
            return new OperationResult<ObservableCollection<Banner>>(response)
            {
                IsSuccess = success
            };
        }
	}
}
