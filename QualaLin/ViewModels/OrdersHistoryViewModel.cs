/*
 * Loads the order history on a background task into an observable list, and on request copies one
 * order into a display-ready OrderViewModel and pushes a detail page for it. The constructor sets
 * up both parts. ShowDetails reads Orders, which only the background load assigns, so picking an
 * order works only after that load has finished and raised its change notification. OrderViewModel
 * holds formatted strings for the dates, phone number and payment type.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Model;
using QualaLin.Service;
using QualaLin.Views;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QualaLin.ViewModels
{
    /// <summary>
    /// Bindings learn of the loaded orders only through the Orders change event, because the whole
    /// collection is replaced rather than filled item by item.
    /// </summary>
    public class OrdersHistoryViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Null until the background load assigns it, so ShowDetails depends on that load having
        /// completed.
        /// </summary>
        public ObservableCollection<Order> Orders { get; set; }

        public INavigation Navigation { get; }

        public Command ShowDetails { get; set; }

        /// <summary>
        /// Builds the details command and starts loading the order history in the background.
        /// </summary>
        public OrdersHistoryViewModel(INavigation navigation)
        {
            // The command parameter is matched by its ToString text against Order.Id, so a binding
            // can pass any object whose text equals the id.
            ShowDetails = new Command(obj =>
            {
                // obj is the order id as a string; a missing match leaves order null and the
                // property reads below throw.
                var order = Orders.FirstOrDefault(x => x.Id == obj.ToString());

                // Summa adds DeliveryPrice only for delivery orders: with Summa 500 and
                // DeliveryPrice 50, a delivery order shows 550 and any other type shows 500.
                // DeliveryPrice itself is not copied, so it stays 0 here, and null dates stay null
                // strings.
                var vm = new OrderViewModel
                {
                    OrderId = order.Id.ToUpper(),
                    OrderNumber = order.OrderNumber,
                    OrderDate = order.OrderDate?.ToString("HH:mm dd.MM.yyyy"),
                    DeliveryDate = order.DeliveryDate?.ToString("HH:mm dd.MM.yyyy"),
                    DeliveryType = order.DeliveryType,
                    OrderStatusName = order.OrderStatusName,
                    OrderStatusColor = order.OrderStatusColor,
                    StatusId = order.StatusId,
                    CountOfPersons = order.CountOfPersons,
                    PaymentType = order.PaymentTypeId.GetDisplayName(),
                    PaymentTypeId = order.PaymentTypeId,
                    Comments = order.Comments,
                    CustomerFullName = $"{order.CustomerName} {order.CustomerLastname}",
                    Phonenumber = StringFormating.ToPhonenumber(order.Phonenumber),
                    District = order.District,
                    Street = order.Street,
                    House = order.House,
                    Entrance = order.Entrance,
                    EntranceCode = order.EntranceCode,
                    Floor = order.Floor,
                    Apartment = order.Apartment,
                    Summa = order.Summa + (order.DeliveryType == QualaLin.DbEntities.Enums.DeliveryTypes.Delivery ? order.DeliveryPrice : 0),
                    Details = order.Details
                };

                // PushAsync is not awaited, so the command returns while the page push is still
                // running.
                navigation.PushAsync(new HistoryOrderDetail(vm));
            });

            // A load failure is logged and Orders stays null; an empty result raises no change, so
            // the list shows nothing in either case.
            Task.Run(async () =>
            {
                try
                {
                    // Runs on a thread-pool thread, so the assignment and the change event below
                    // both happen off the UI thread.
                    Orders = await new OrdersModel(Xamarin.Forms.Application.Current).GetAsync();
                    if (Orders.Count > 0)
                    {
                        OnPropertyChanged(nameof(Orders));
                    }
                }
                catch (Exception ex)
                {
                    await LogService.Log(ex.ToLogString(), Enums.LogLevels.Error, Enums.LogSections.AppLog);
                }
            });

            // The command uses the captured navigation parameter rather than this property, so it
            // does not depend on this assignment coming after the load starts.
            Navigation = navigation;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With CallerMemberName the caller's own member name fills propName, but the one caller
        /// here passes nameof(Orders) explicitly.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propName = null)
        {
            if (propName != null)
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }
    }

    /// <summary>
    /// Display-ready copy of an order: dates are formatted as "HH:mm dd.MM.yyyy" strings and the
    /// payment type is turned into its display name.
    /// </summary>
    public class OrderViewModel
    {
        /// <summary>
        /// Holds the order id upper-cased by ShowDetails, not the raw Order.Id value.
        /// </summary>
        public string OrderId { get; set; }
        public int OrderNumber { get; set; }
        public string OrderDate { get; set; }
        public string DeliveryDate { get; set; }
        public Enums.OrderStatus StatusId { get; set; }
        public QualaLin.DbEntities.Enums.DeliveryTypes DeliveryType { get; set; }
        public decimal DeliveryPrice { get; set; }
        public int CountOfPersons { get; set; }
        public string PaymentType { get; set; }
        public Enums.PaymentType PaymentTypeId { get; set; }
        public string Comments { get; set; }

        public string CustomerFullName { get; set; }
        public string Phonenumber { get; set; }
        public string District { get; set; }
        public string Street { get; set; }
        public string House { get; set; }
        public byte Entrance { get; set; }
        public Int16 EntranceCode { get; set; }
        public byte Floor { get; set; }
        public Int16 Apartment { get; set; }
        public decimal Summa { get; set; }
        public System.Collections.Generic.List<OrderDetail> Details { get; set; }
        /// <summary>
        /// The setters for the status name and color are internal, so only code in this assembly,
        /// such as ShowDetails, can fill them.
        /// </summary>
        public string OrderStatusName { get; internal set; }
        public string OrderStatusColor { get; internal set; }
    }
}
