/*
 * Runs the checkout screen. The user picks a delivery type, address, store point, payment method
 * and bonus deduction, and on submit the page turns the stored shopping cart and user into an
 * Order and posts it through OrdersService. The cart and user both come from AppStorage, and
 * IsAllOk gates submission and colours the complete-order button. The constructor wires commands
 * and message subscriptions, binds the page to itself, then loads addresses on the main thread;
 * OnAppearing reloads them. For online payment, a successful order is followed by a payment token
 * request and a web payment page.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using QualaLin.DbEntities.Enums;
using QualaLin.Helpers;
using QualaLin.Model;
using QualaLin.Service;
using QualaLin.ViewModels;
using QualaLin.Views.Checkout;
using CoreBase;
using System;
using System.Net;
using Rg.Plugins.Popup.Services;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using System.Threading.Tasks;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckoutOrder : ContentPage
    {
        /// <summary>
        /// Read once when the page is built; the delivery price, free-delivery threshold,
        /// online-payment flag and bonus policy all come from here.
        /// </summary>
        public Settings Settings = AppStorage.Settings(Application.Current);

        /// <summary>
        /// Re-read from AppStorage in OnAppearing and at submission, so store point or address
        /// changes made on other pages are seen; the DEF_ADDR_CHANGED handler writes the chosen
        /// address id into whichever instance is current.
        /// </summary>
        public AppUser _AppUser { get; set; }
        public ShoppingCartViewModel ShoppingCart { get; set; }

        public Command ShowPopupDeliveryTime { get; set; }
        public Command ShowPopupPaymentMethods { get; set; }
        public Command ShowDeductingBonuses { get; set; }
        public Command OpenAddressesPage { get; set; }
        public Command OpenStorePointsPage { get; set; }
        /// <summary>
        /// Set true only when at least one address has loaded. It is cleared while an order is
        /// being sent, and CompleteOrder_Clicked refuses to proceed while it is false.
        /// </summary>
        public bool IsAllOk { get; set; }
        public string Comments { get; set; }
        public ObservableCollection<Address> Addresses { get; set; }
        public DeliveryTypes SelectedDeliveryType { get; set; }
        public Command SetDeliveryType { get; set; }
        /// <summary>
        /// Generated once per page instance, so every submission from the same page carries the
        /// same Id.
        /// </summary>
        public string OrderId { get; set; }

        public CheckoutOrder()
        {
            OrderId = Guid.NewGuid().ToString();
            // Matches the DeliveryType the startup block writes into the cart, so page and cart
            // start in the same state.
            SelectedDeliveryType = DeliveryTypes.Delivery;
            IsAllOk = false;

            _AppUser = AppStorage.GetAppUser(Application.Current);

            ShowPopupDeliveryTime = new Command(async () =>
            {
                await PopupNavigation.Instance.PushAsync(new PopupView(DeliveryBtn), true);
            });
            ShowDeductingBonuses = new Command(async () =>
            {
                await PopupNavigation.Instance.PushAsync(new DeductingBonuses(DetuctingBonussesBtn), true);
            });
            ShowPopupPaymentMethods = new Command(async () =>
            {
                await PopupNavigation.Instance.PushAsync(new PaymentMethods(PaymentMethodBtn, Settings.OnlinePayment), true);
            });

            ShoppingCart = AppStorage.GetShoppingCart(Application.Current);
           
            OpenAddressesPage = new Command(async () =>
            {
                await Navigation.PushAsync(new Addresses());
            });
            OpenStorePointsPage = new Command(async () =>
            {
                await Navigation.PushAsync(new StorePointsList());
            });

            // Any Page may send this; Item1 is stored as the address id that CompleteOrder_Clicked
            // later looks up, and Item2 is shown as the address text.
            MessagingCenter.Subscribe<Page, Tuple<int, string>>(this, "DEF_ADDR_CHANGED", (page, tuple) =>
            {
                _AppUser.AddressId = tuple.Item1;
                DeliveryAddress.Text = tuple.Item2;
            }, null);

            // Re-renders the discount labels from the shared cart after another page changes the
            // bonus deduction.
            MessagingCenter.Subscribe<Page>(this, "BONUS_DISCOUNT", (page) =>
            {
                ShopingCartDiscountViewCode();
            }, null);
            #region

            // The parameter goes through Convert.ToInt32, so a numeric string from XAML and a
            // boxed int both work; the result is cast straight to DeliveryTypes.
            SetDeliveryType = new Command((input) =>
            {
                SelectedDeliveryType = (DeliveryTypes)(Convert.ToInt32(input));

                ShoppingCart.DeliveryType = (DeliveryTypes)SelectedDeliveryType;
                // A threshold of 0 means delivery is always charged. For example, with a threshold
                // of 1000, a sum of 800 costs Settings.DeliveryPrice and a sum of 1200 costs 0.
                // Pickup is never charged.
                ShoppingCart.DeliveryPrice = (SelectedDeliveryType == DeliveryTypes.Delivery || SelectedDeliveryType == DeliveryTypes.FreeDelivery) && (ShoppingCart.Summa < Settings.AmountCondition4FreeDelivery || Settings.AmountCondition4FreeDelivery == 0) ? Settings.DeliveryPrice : 0;

                // Delivery and FreeDelivery share one visual state; every other value is shown as
                // pickup.
                if (SelectedDeliveryType == DeliveryTypes.Delivery || SelectedDeliveryType == DeliveryTypes.FreeDelivery)
                {
                    CheckboxPickUp.IsVisible = false;
                    CheckboxDelivery.IsVisible = true;
                    CheckboxDeliveryBtn.BorderColor = Color.FromHex("#222222");
                    CheckboxDeliveryBtnText.TextColor = Color.FromHex("#222222");
                    CheckboxPickUpBtn.BorderColor = Color.FromHex("#ccc");
                    CheckboxPickUpBtn.TextColor = Color.FromHex("#666666");
                    DeliveryPriceBlock.IsVisible = true;
                }
                else
                {
                    CheckboxPickUp.IsVisible = true;
                    CheckboxDelivery.IsVisible = false;
                    CheckboxPickUpBtn.BorderColor = Color.FromHex("#222222");
                    CheckboxPickUpBtn.TextColor = Color.FromHex("#222222");
                    CheckboxDeliveryBtn.BorderColor = Color.FromHex("#ccc");
                    CheckboxDeliveryBtnText.TextColor = Color.FromHex("#666666");
                    DeliveryPriceBlock.IsVisible = false;
                }
            });

            #endregion

            // Named elements such as DiscountLabel exist only after this call, so
            // ShopingCartDiscountViewCode must follow it; the commands are already assigned when
            // the binding context is set.
            InitializeComponent();
            BindingContext = this;
            ShopingCartDiscountViewCode();

            // Queued rather than run inline, so the ButtonCompleteOrderStyle call at the end of
            // the constructor runs first with IsAllOk false, and this block restyles the button
            // once addresses are known.
            Device.BeginInvokeOnMainThread(async () =>
            {
               
                string deliveryPrice = "";
                
                // With a threshold of 1000, a sum of 800 sets Settings.DeliveryPrice and a priced
                // label, while a sum of exactly 1000 gives price 0 and the free label, since the
                // comparison is strict.
                if (Settings.AmountCondition4FreeDelivery > 0)
                {                    
                    ShoppingCart.DeliveryPrice = (ShoppingCart.Summa < Settings.AmountCondition4FreeDelivery) ? Settings.DeliveryPrice : 0;
                    deliveryPrice = (ShoppingCart.Summa < Settings.AmountCondition4FreeDelivery) ? string.Format("{0} {1}", Settings.DeliveryPrice, PriceFormatConverter.GetCountryMoneyLetter()) : "бесплатная";
                }
                else
                {
                    ShoppingCart.DeliveryPrice = Settings.DeliveryPrice;
                    deliveryPrice = string.Format("{0} {1}", Settings.DeliveryPrice, PriceFormatConverter.GetCountryMoneyLetter());
                }

                ShoppingCart.DeliveryType = DeliveryTypes.Delivery; //Доставка

                // Under the NotActive bonus policy the bonus box is hidden, so bonuses cannot be
                // deducted.
                BonusesBox.IsVisible = Settings.BonusPolicy == BonusPolicy.NotActive ? false : true; //Запрет списания

                if (ShoppingCart.UserDiscountType == UserDiscountTypes.Bonus && ShoppingCart.BonusDiscount > 0)
                {
                    // The amount and a character entity are decoded together, so the entity
                    // renders as a single glyph on the button.
                    DetuctingBonussesBtn.Text = WebUtility.HtmlDecode(string.Format("{0} {1}     &#xe80C;", ShoppingCart.BonusDiscount, PriceFormatConverter.GetCountryMoneyLetter()));
                }

                // The &#x0a; entity decodes to a line break, putting the price on a second line
                // under the delivery label.
                CheckboxDeliveryBtnText.Text = WebUtility.HtmlDecode("Доставка &#x0a; " + deliveryPrice);

                var am = new AddressesModel(Application.Current);

                // Awaited before GetAsync, so the local read happens only after the sync has
                // finished.
                await AppStorage.SyncAddresses();

                var addr = await am.GetAsync();

                Addresses = addr;

                if (Addresses.Count > 0)
                {
                    // If no loaded address has the user's AddressId, FullAddress becomes null, yet
                    // IsAllOk is still set true because the list is non-empty.
                    _AppUser.FullAddress = Addresses.FirstOrDefault(x => x.Id == _AppUser.AddressId)?.FullAddress;
                    IsAllOk = true;
                }
                else
                {
                    IsAllOk = false;
                }

                ButtonCompleteOrderStyle();
            });

            ButtonCompleteOrderStyle();
        }

        /// <summary>
        /// Submission handler: checks address, store point and delivery area in that order, builds
        /// the order, posts it, then opens either the payment page or the completed screen.
        /// </summary>
        private async void CompleteOrder_Clicked(object sender, EventArgs e)
        {
            // A progress marker reassigned before each step; the generic exception branch puts its
            // value into the log message to show how far the handler got.
            var lineOfException = 176;

            if (!IsAllOk)
            {
                MessageBox.ShowDialog("", "Выберите адрес доставки пожалуйста", "Закрыть").OnAccept();
                return;
            }

            try
            {
                lineOfException = 185;

                _AppUser = AppStorage.GetAppUser(Application.Current);

                lineOfException = 188;

                // A store point counts as chosen only if both its id is non-zero and its name is
                // non-empty.
                if (_AppUser.StorePointId == 0 || string.IsNullOrEmpty(_AppUser.StorePointName))
                {
                    lineOfException = 191;

                    MessageBox.ShowDialog("", "Выберите пожалуйста магазин", "Закрыть").OnAccept();
                    return;
                }

                #region check geo

                // Pickup skips the location check entirely; only the two delivery types require
                // the user to be inside the delivery area.
                if (SelectedDeliveryType == DeliveryTypes.Delivery || SelectedDeliveryType == DeliveryTypes.FreeDelivery)
                {
                    lineOfException = 198;

                    var IsAppUserInDeliveryArea = await new GeoCordinatesModel().IsAppUserInDeliveryArea();

                    lineOfException = 200;

                    if (!IsAppUserInDeliveryArea)
                    {
                        MessageBox.ShowDialog("", "Ваше местоположение находится вне зоны доставки, пожалуйста выберите другой магазин.", "Закрыть").OnAccept();
                        return;
                    }
                }

                #endregion

                lineOfException = 208;

                // Only plain Delivery is upgraded, and only when the sum is strictly above a
                // non-zero threshold: 1200 against 1000 becomes FreeDelivery, while 1000 against
                // 1000 stays Delivery.
                if (SelectedDeliveryType == DeliveryTypes.Delivery && Settings.AmountCondition4FreeDelivery > 0)
                {
                    if (ShoppingCart.Summa > Settings.AmountCondition4FreeDelivery)
                    {
                        this.SelectedDeliveryType = DeliveryTypes.FreeDelivery;
                    }
                }

                var storeModel = new StoreModel();

                lineOfException = 213;

                var store = await storeModel.GetAsync();

                lineOfException = 215;

                // The cart is reloaded after the awaits above, so the order is built from the
                // latest stored cart rather than the one read at construction.
                ShoppingCart = AppStorage.GetShoppingCart(Application.Current);

                lineOfException = 217;

                var api = new OrdersService(_AppUser.AccessToken);

                lineOfException = 219;

                var orderDetails = ShoppingCart.Cart.Select(x => x.ToOrderDetail()).ToList();

                lineOfException = 221;

                // If AddressId matches none of the loaded addresses, the user is asked to choose
                // one.
                var addr = this.Addresses.FirstOrDefault(x => x.Id == _AppUser.AddressId);
                if (addr == null)
                {
                    MessageBox.ShowDialog("", "Выберите адрес доставки пожалуйста", "Закрыть").OnAccept();
                    return;
                }

                lineOfException = 223;

                // Nullable address parts default to 0. IsActive is false only for online payment.
                // DeliveryPrice is sent separately and is not part of Summa.
                var OrderObj = new Order()
                {
                    Id = this.OrderId,
                    CustomerId = _AppUser.Id,
                    DeviceId = Preferences.Get("DEVICE_ID", string.Empty),
                    StoreId = store.Id,
                    ShippingAddress = _AppUser.FullAddress,
                    Comments = this.Comments,
                    OrderDate = DateTime.Now,
                    DeliveryDate = ShoppingCart.DeliveryDate,
                    DeliveryType = this.SelectedDeliveryType,
                    Details = orderDetails,
                    CustomerName = _AppUser.Name,
                    CustomerLastname = _AppUser.Lastname,
                    Phonenumber = _AppUser.Phonenumber,
                    PromocodeType = ShoppingCart.PromocodeType,
                    PromoCode = ShoppingCart.PromoCode,
                    DiscountBonusses = ShoppingCart.BonusDiscount,
                    UserDiscountType = ShoppingCart.UserDiscountType,
                    CountOfPersons = 1,
                    StatusId = Enums.OrderStatus.Pending,
                    PaymentTypeId = ShoppingCart.PaymentType,
                    District = addr.District,
                    Street = addr.Street,
                    House = addr.House, 
                    Entrance = addr.Entrance ?? 0,
                    EntranceCode = addr.EntranceCode ?? 0,
                    Floor = addr.Floor ?? 0,
                    Apartment = addr.Apartment ?? 0,
                    IsActive = ShoppingCart.PaymentType == Enums.PaymentType.OnlinePayment ? false : true,
                    Summa = orderDetails.Sum(x => x.Count * (x.Price * (100 - (decimal)x.Discount) / 100 + x.Ingredients.Sum(c => c.Price * c.Count))),
                    DeliveryPrice = ShoppingCart.DeliveryPrice,
                    StoreBranchId = _AppUser.StorePointId,
                    StoreBranchAddress = _AppUser.StorePointName,
                };

                // Cleared before the network call, so the button greys out and a second tap during
                // sending stops at the IsAllOk guard instead of posting again.
                this.IsAllOk = false;

                lineOfException = 261;

                ButtonCompleteOrderStyle();

                lineOfException = 263;

                var result = await api.AddNewOrder(OrderObj);

                lineOfException = 265;

                if (!result.IsSuccess)
                {
                    lineOfException = 268;

                    // On a failed post the handler shows the failure screen and returns, so it
                    // requests no payment token and does not reach the reset of IsAllOk at the
                    // end.
                    await Navigation.PushModalAsync(new OrderFailed());
                    return;
                }

                lineOfException = 273;

                //online payment
                if (ShoppingCart.PaymentType == Enums.PaymentType.OnlinePayment)
                {
                    var paymentModel = new PaymentModel();

                    lineOfException = 277;

                    // The token request uses the server's order id from result.Value rather than
                    // OrderId, and charges SummaWithDelivery, which includes delivery.
                    var genTokenResult = await paymentModel.GenToken(new PaymentRequest
                    {
                        StoreId = AppConstants.STORE_ID,
                        OrderId = result.Value.ToString(),
                        AppUserId = _AppUser.Id,
                        Amount = ShoppingCart.SummaWithDelivery
                    });

                    lineOfException = 285;

                    // If no token is returned, neither the payment page nor the completed screen
                    // is shown.
                    if (genTokenResult.IsSuccess)
                    {

                        lineOfException = 288;
                        
                        await MakePayment(genTokenResult.Value.ToString());
                    }
                }
                else
                {
                    await Navigation.PushModalAsync(new OrderCompleted());
                }

                this.IsAllOk = true;

            }
            catch (Exception ex)
            {
                // The location failure is recognised by its message text; it gets its own dialog
                // and log entry, while every other exception is logged with the progress marker
                // and a generic dialog.
                if (ex.Message.Contains("Location services are not enabled"))
                {
                    MessageBox.ShowDialog("Ошибка", "Необходимо включить сервис геолокации на устройстве для работы приложения.", "Закрыть").OnAccept();
                    await LogService.Log(LogException.ToLogString(ex), Enums.LogLevels.Error, Enums.LogSections.AppLog, "Location services are not enabled");
                }
                else
                {
                    await LogService.Log(LogException.ToLogString(ex), Enums.LogLevels.Error, Enums.LogSections.AppLog, string.Format("Error occurred on line {0}", lineOfException));
                    MessageBox.ShowDialog("Ошибка", "Произошла ошибка. Мы уже работаем над её скорейшим устранением.", "Закрыть").OnAccept();
                }

                return;
            }
        }

        /// <summary>
        /// Builds the payment URL from the base URL and the token, then opens it in PaymentPage. It
        /// returns success once navigation completes, so the result says nothing about the payment
        /// itself.
        /// </summary>
        private async Task<OperationResult> MakePayment(string reqToken)
        {
            var paymentUrl = AppConstants.URL + "payment/process/" + reqToken;

            await Navigation.PushAsync(new PaymentPage(paymentUrl));
            return new OperationResult { IsSuccess = true };
        }

        /// <summary>
        /// Unlike the constructor, this reload reads addresses without syncing first. When none
        /// exist it also clears both the stored full address and the shown address text.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            
            _AppUser = AppStorage.GetAppUser(Application.Current);
         
            Device.BeginInvokeOnMainThread(async () =>
            {
                var am = new AddressesModel(Application.Current);

                var addr = await am.GetAsync();

                Addresses = addr;

                if (Addresses.Count > 0)
                {
                    _AppUser.FullAddress = Addresses.FirstOrDefault(x => x.Id == _AppUser.AddressId)?.FullAddress;
                    this.IsAllOk = true;
                }
                else
                {
                    IsAllOk = false;
                    _AppUser.FullAddress = DeliveryAddress.Text = "";
                }

                ButtonCompleteOrderStyle();
            });
        }

        private void ShopingCartDiscountViewCode()
        {
            // Bonus and promo-code discounts each fill the label pair differently; for any other
            // discount type the whole discount block is hidden.
            if (ShoppingCart.UserDiscountType == UserDiscountTypes.Bonus)
            {
                DiscountLabel.Text = "Скидка (бонусы)";
                DiscountLabelValue.Text = WebUtility.HtmlDecode(string.Format("-{0} {1}", ShoppingCart.BonusDiscount, PriceFormatConverter.GetCountryMoneyLetter()));
            }
            else if (ShoppingCart.UserDiscountType == UserDiscountTypes.PromoCode)
            {
                DiscountLabel.Text = "Скидка (промокод)";
                DiscountLabelValue.Text = ShoppingCart.PromocodeValueDisplay;
            }
            else
            {
                DiscountLabelBlock.IsVisible = false;
            }
        }

        private void ButtonCompleteOrderStyle()
        {
            // The only feedback from IsAllOk: the button takes the inactive or active colour from
            // the application resources, with border and background set alike.
            if (!IsAllOk)
            {
                BtnCompleteOrder.BackgroundColor = (Color)Application.Current.Resources["AppLightDeactiveColor"];
                BtnCompleteOrder.BorderColor = (Color)Application.Current.Resources["AppLightDeactiveColor"];
            }
            else
            {
                BtnCompleteOrder.BackgroundColor = (Color)Application.Current.Resources["AppActiveColor"];
                BtnCompleteOrder.BorderColor = (Color)Application.Current.Resources["AppActiveColor"];
            }
        }
    }
}
