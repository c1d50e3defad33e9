/*
 * Gives order screens the order history and new orders built from an earlier one, through an
 * OrdersService authorized with the user read at construction. Any history failure comes back as
 * null, and exceptions from it are logged; a failed re-order also returns null, but its exceptions
 * reach the caller.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Service;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QualaLin.Model
{
    public class OrdersModel
    {
        const string KEY = "ORDERS";

        private readonly Application app;

        public AppUser AppUser { get; set; }
        public OrdersService OrdersService { get; set; }

        /// <summary>
        /// A missing stored user makes reading its token throw.
        /// </summary>
        public OrdersModel(Application app)
        {
            this.app = app;
            AppUser = AppStorage.GetAppUser(Application.Current);
            OrdersService = new OrdersService(AppUser.AccessToken);
        }

        public async Task<ObservableCollection<Order>> GetAsync()
        {
            try
            {
                // Null comes back both for a failed call and for a successful one with no list.
                var (success, orders) = await OrdersService.GetOrdersHistory();

                if (success && orders != null)
                {
                    return orders;
                }
            }
            catch (Exception e)
            {
                await Service.LogService.Log(LogException.ToLogString(e));
            }

            return null;
        }

        public async Task<Order> GetNewOrderBasedAsync(string orderId)
        {
            var (success, result) = await OrdersService.GenerateOrderBased(orderId);

            if (success)
                return result;

            return null;
        }
    }
}
