/*
 * Lists the store's promotions and fetches one by id. Both use the same route, with the id
 * appended for a single item. No token is sent.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using CoreBase;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace QualaLin.Service
{
    public class PromotionsService : BaseService
    {
		public PromotionsService()
        {

        }
		public async System.Threading.Tasks.Task<OperationResult<ObservableCollection<Promotion>>> GetAll()
        {
            var (success, response) = await GetAsync("api/Promotions/" + AppConstants.STORE_ID );
            return new OperationResult<ObservableCollection<Promotion>>(response)
            {
                IsSuccess = success
            };
        }

        public async System.Threading.Tasks.Task<OperationResult<Promotion>> Get(string id)
        {
            // Adding the id after the store id switches the route from the full list to one
            // Promotion.
            var (success, response) = await GetAsync("api/Promotions/" + AppConstants.STORE_ID + "/" + id);
            return new OperationResult<Promotion>(response)
            {
                IsSuccess = success
            };
        }
    }
}
