/*
 * Shows the details of a past order and lets the user order it again. The constructor shortens
 * item names, fills in an empty delivery date, binds the view model to the page and builds the
 * ReOrder command. That command asks OrdersModel for a new order based on this one, stores its
 * details as the shopping cart and opens the cart page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QualaLin.ViewModels;
using QualaLin.DbEntities;
using QualaLin.DbEntities.Enums;
using Plugin.LocalNotification;
using QualaLin.Model;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HistoryOrderDetail : ContentPage
    {
        public OrderViewModel OrderInfo { get; set; }
        public Command ReOrder { get; set; }

        public AppUser _AppUser { get; set; }

        public HistoryOrderDetail(OrderViewModel orderVM)
        {
            _AppUser            = AppStorage.GetAppUser(App.Current);

            foreach (var d in orderVM.Details)
            {
                // Caps each name at 25 characters: a 30-character name keeps its first 25, a
                // 10-character name stays whole; the passed details are changed in place.
                int ini             = 25 < d.ItemName.Length ? 25 : d.ItemName.Length;
                d.ItemName          = d.ItemName.Substring(0, ini);
            }

            OrderInfo               = orderVM;

            if (string.IsNullOrEmpty(OrderInfo.DeliveryDate))
            {
                OrderInfo.DeliveryDate = "Ближайшее";
            }            

            BindingContext = OrderInfo;

            ReOrder = new Command(async () =>
            {
                OrdersModel ordersModel         = new OrdersModel(App.Current);
                Order       orderBased          = await ordersModel.GetNewOrderBasedAsync(OrderInfo.OrderId);

                // When no order comes back, the command does nothing.
                if (orderBased != null)
                {
                    OrderViewModel          orderVM_Bs      = new OrderViewModel()
                    {
                        Details                             = orderBased.Details
                    };

                    ShoppingCartViewModel   cartVM          = new ShoppingCartViewModel(orderVM_Bs);


                    AppStorage.SaveShoppingCart(App.Current, cartVM);

                    await Navigation.PushAsync(new ShoppingCartPage());
                }
            });


            // Must run before OrderDetailsList and OrderSumma are used, because it creates those
            // XAML-named elements.
            InitializeComponent();
            BindableLayout.SetItemTemplate(OrderDetailsList, CreateOrderItemTemplate());

            // The suffix is added only for the Delivery type.
            OrderSumma.Text         = $"Стоимость заказа{(orderVM.DeliveryType == DeliveryTypes.Delivery ? " (с доставкой)" : String.Empty)}";
        }
    }
}
