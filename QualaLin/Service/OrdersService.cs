/*
 * Places a new order, repeats an earlier one, lists the order history and builds a draft order
 * from an old one. All calls carry the user's token.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using CoreBase;
using System.Collections.ObjectModel;

namespace QualaLin.Service
{
	public class OrdersService : BaseService
	{
        public OrdersService(string accessToken) : base(accessToken)
        {

        }

		public async System.Threading.Tasks.Task<OperationResult> AddNewOrder(Order order)
		{
            // The order is posted as a JSON body and the server's result is returned as is.
            OperationResult response = await PostAsync("api/Orders", order);

            return response;
        }

        public async System.Threading.Tasks.Task<OperationResult> ReOrder(string orderId)
        {
            // orderId goes in the path; the null body makes PostAsync send no content.
            OperationResult response = await PostAsync("api/Orders/ReOrder/" + orderId, null);

            return response;
        }

        public async System.Threading.Tasks.Task<OperationResult<ObservableCollection<Order>>> GetOrdersHistory()
        {
            // The history route has no store id; the server picks the orders by the token.
            var (success, response) = await GetAsync("api/Orders");

            return new OperationResult<ObservableCollection<Order>>(response)
            {
                IsSuccess = success
            };
        }

        public async System.Threading.Tasks.Task<OperationResult<Order>> GenerateOrderBased(string orderId)
        {
            // A GET with the store id and the old order's id returns a new Order built from it.
            var (success, response) = await GetAsync("api/Orders/CreateNewOrderBasedOld/" + AppConstants.STORE_ID + "/" + orderId);

            return new OperationResult<Order>(response)
            {
                IsSuccess = success
            };
        }
	}
}
