/*
 * Drives the whole app through user journeys against one shared shop server. Each test starts the
 * app through Shop.Start, works pages by tapping, typing and switching tabs, and then checks view
 * models, the stored user or cart, and in some tests the server's output or API. The private step
 * helpers at the end chain these journeys: Home starts and waits for categories, LogIn and
 * CartWithIn walk tabs and product lists, and Checkout waits until the order page is ready. Tests
 * rely on the server's fixed catalogue, prices, codes and demo account, and they run one at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using QualaLin.Views;
using QualaLin.Views.Checkout;
using QualaLin.Views.Products;
using QualaLin.Views.Shared;
using QualaLin.Views.User;
using Plugin.FirebasePushNotification;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace QualaLin.Tests.Mobile
{
    /// <summary>
    /// The shop app's jobs, run from App's start in the host against the shop server stand-in, as a
    /// user works the pages.
    /// </summary>
    [Collection("shop")]
    public class ShopJobsTests
    {
        /// <summary>
        /// This is an account the server already knows; the wrong-password test and the
        /// store-messages test use it instead of registering a new one.
        /// </summary>
        const string DemoPhone = "79990000000";
        const string DemoPassword = "demo123";

        /// <summary>
        /// One server process serves every test in the collection, so accounts and orders made by
        /// one test remain for the next; tests that need a clean user create a new random one.
        /// </summary>
        readonly ShopServer _server;

        public ShopJobsTests(SharedShopServer aServer)
        {
            _server = aServer;
            // The location is set before any app starts, so every test sees the same device
            // location.
            Environment.SetEnvironmentVariable("ESSENTIALS_LOCATION", "55.7558,37.6173");
        }

        #region Start and home

        [Fact]
        public void Start_loads_the_store_and_shows_the_home_section()
        {
            var app = Shop.Start(_server.Url);

            Assert.IsType<MainPage>(app.MainPage);
            Assert.IsType<HomePage>(Shop.Current);
            // Skip(1) passes over the first log line, so the check requires the loading page and
            // then home as the next page shown.
            Assert.Equal(new[] { "[page] AppLoading", "[page] HomePage \"Главная\"" }, Shop.Log.Skip(1).Take(2));
        }

        [Fact]
        public void Start_with_the_server_down_shows_service_unavailable()
        {
            // Nothing is expected to listen on local port 9, so loading fails and the app ends on
            // its unavailable page.
            var app = Shop.Start("http://127.0.0.1:9/");

            Assert.IsType<ServiceUnavailable>(app.MainPage);
        }

        [Fact]
        public void Home_shows_banners_categories_and_promotions_and_a_banner_opens_its_product()
        {
            var home = Home();
            // Home waits only for categories. Promotions may load later, so the test waits for at
            // least one before counting.
            Shop.Until(() => home.Promotions.Count > 0);

            Assert.Equal(3, home.SliderItems.Count);
            Assert.Equal(new[] { "Пицца", "Роллы", "Напитки" }, home.Categories.Select(x => x.Name));
            Assert.Equal(new[] { "Неделя пиццы", "Роллы дня" }, home.Promotions.Select(x => x.Name));

            var banner = home.SliderItems[1];
            // The banner's command is run directly rather than tapped, with the banner itself as
            // the parameter.
            banner.OpenLink.Execute(banner);

            Assert.Equal("Маргарита", Shop.Shown<ProductDetails>().Product.Name);
        }

        #endregion

        #region Catalogue

        [Fact]
        public void Catalogue_lists_subcategories_down_to_their_products()
        {
            var home = Home();

            // The drinks category has subcategories, so tapping it opens SubCategories rather than
            // a product list.
            Shop.Tap(home, "Напитки");
            var drinks = Shop.Shown<SubCategories>();
            Assert.Equal(new[] { "Горячие", "Холодные" }, drinks.SubCategoryLines.Select(x => x.Name));
            Shop.Tap(drinks, "Горячие");
            var hot = Shop.Shown<ProductCategoryDetails>();
            // SubCats stays null until the hot subcategory finishes loading, hence the
            // null-conditional wait.
            Shop.Until(() => hot.viewModel.SubCats?.Count > 0);

            Assert.Equal("Кофе", hot.viewModel.SubCats[0].Name);
            Assert.Contains("Капучино", Shop.Texts(hot));
        }

        [Fact]
        public void Catalogue_pages_a_category_and_a_food_page_takes_a_variant_and_add_ons_into_the_cart()
        {
            var home = Home();

            Shop.Tap(home, "Пицца");
            var category = Shop.Shown<CategoryDetails>();
            // The first page shows four pizzas. "Показать еще" loads more, bringing the count to
            // five.
            Shop.Until(() => category.Products.Count == 4);
            Shop.Tap(category, "Показать еще");
            Shop.Until(() => category.Products.Count == 5);
            Shop.Tap(category, "Маргарита");
            var food = Shop.Shown<FoodDetails>();
            // Only the heading of the specification group is checked, found under the layout by
            // its x:Name.
            Assert.Equal(new[] { "Пищевая ценность" }, Shop.Texts(food.FindByName<StackLayout>("ProductSpecificationCategories")));
            // Choosing the 30 cm variant before adding sets the cart line's selected
            // characteristic.
            Shop.Tap(food, "30 см");
            AddToCart(food);
            // Index 0 takes the first "+" under the page, which the assertions show is the double
            // cheese add-on. AddToCart instead uses the last "+". Two taps give the add-on a count
            // of 2.
            Shop.Tap(food, "+", 0);
            Shop.Tap(food, "+", 0);

            var line = food.ShoppingCart.Cart.Single();
            Assert.Equal("30 см", line.SelectedCharacteristic.Name);
            Assert.Equal(2, line.SelectedIngredients.Single(x => x.Name == "Двойной сыр").Count);
            // The line is 590 plus two add-ons at 60 each: 590 + 120 = 710.
            Assert.Equal(590 + 2 * 60, food.ShoppingCart.Summa);
        }

        [Fact]
        public void Catalogue_product_category_details_loads_more_of_a_subcategory()
        {
            var home = Home();

            Shop.Tap(home, "Роллы");
            var rolls = Shop.Shown<ProductCategoryDetails>();
            Shop.Until(() => rolls.viewModel.SubCats?.Count > 0);
            var classic = rolls.viewModel.SubCats[0];
            // The load-more flag is on while the subcategory has more products, and turns off
            // after the extra page arrives.
            Assert.True(classic.IsLoadMoreBtnEnabled);
            var shown = classic.Products.Count;
            Shop.Tap(rolls, "Показать еще");
            Shop.Until(() => !classic.IsLoadMoreBtnEnabled);

            // The count is compared with the one taken before the tap, so any growth passes.
            Assert.True(classic.Products.Count > shown);
        }

        #endregion

        #region Cart

        [Fact]
        public void Cart_adds_removes_and_clears_and_checkout_asks_a_guest_to_log_in()
        {
            Home();
            // Each product is added from the pizza category on its own trip, and then the cart
            // page is opened.
            var cart = CartWith("Маргарита", "Пепперони");
            Assert.Equal(2, cart.ShoppingCart.Cart.Count);

            // Indices count matching controls across lines. "+" on the first line raises
            // Margherita to two, and "–" on the second line removes the single Pepperoni.
            Shop.Tap(cart, "+", 0);
            Shop.Tap(cart, "–", 1);
            Assert.Equal("Маргарита", cart.ShoppingCart.Cart.Single().Name);
            Assert.Equal(2, cart.ShoppingCart.Cart.Single().CountInCart);
            // A guest is stopped before checkout by a login prompt, and "Перейти" leads to the
            // login page.
            Shop.Tap(cart, "Оформить заказ");
            var ask = Shop.Shown<MessageBoxView>();
            Assert.Contains("Для продолжение нужно войти", ask.MessageBoxOptions.Message);
            Shop.Tap(ask, "Перейти");
            Shop.Shown<LoginPage>();

            Shop.Tab("Главная");
            // The home cart label has a tap gesture, so Tap(View) runs that gesture.
            Shop.Tap(Shop.Shown<HomePage>().FindByName<Label>("BtnShoppingCart"));
            cart = Shop.Shown<ShoppingCartPage>();
            // The first control showing this icon text empties the cart; the app then returns home
            // and the stored cart is empty too.
            Shop.Tap(cart, "\uE801", 0);
            Shop.Until(() => Shop.Current is HomePage);
            Assert.Empty(Application.Current.GetShoppingCart().Cart);
        }

        [Fact]
        public void Cart_takes_a_promo_code_and_removes_it_and_refuses_an_unknown_one()
        {
            Home();
            // A registered user with an address is needed for the code to apply; the next test
            // shows a guest's code is refused.
            LogIn(_server.NewUser(withAddress: true));
            Shop.Tab("Главная");
            var cart = CartWith("Маргарита");

            Shop.Tap(cart, "Вести промокод");
            var input = Shop.Shown<PromoCodeInput>();
            // An unknown code keeps the input open and makes the message label visible.
            input.FindByName<Entry>("PromoCodeEntry").Text = "NOSUCHCODE";
            Shop.Tap(input, "Применить");
            Shop.Until(() => input.FindByName<Label>("PromoCodeMessage").IsVisible);
            input.FindByName<Entry>("PromoCodeEntry").Text = "WELCOME10";
            Shop.Tap(input, "Применить");
            // A valid code closes the input and returns to the cart page.
            Shop.Until(() => Shop.Current is ShoppingCartPage);

            Assert.Equal("WELCOME10", cart.ShoppingCart.PromoCode);
            // One pizza at 450 with a 10% code comes to 450 − 45 = 405.
            Assert.Equal(405, cart.ShoppingCart.Summa);
            // The first control with this icon text here removes the code, so the total goes back
            // to 450.
            Shop.Tap(cart, "\uE801", 0);
            Assert.Equal(450, cart.ShoppingCart.Summa);
        }

        [Fact]
        public void Cart_tells_a_guest_that_a_promo_code_does_not_apply()
        {
            Home();
            var cart = CartWith("Маргарита");

            Shop.Tap(cart, "Вести промокод");
            var input = Shop.Shown<PromoCodeInput>();
            input.FindByName<Entry>("PromoCodeEntry").Text = "WELCOME10";
            Shop.Tap(input, "Применить");

            // For a guest, the message shows and the cart keeps no promo code.
            Shop.Until(() => input.FindByName<Label>("PromoCodeMessage").IsVisible);
            Assert.Null(cart.ShoppingCart.PromoCode);
        }

        #endregion

        #region Checkout

        [Fact]
        public void Checkout_delivers_for_cash_at_a_time_with_bonuses_and_shows_the_order_completed()
        {
            Home();
            LogIn(_server.NewUser(withAddress: true));
            Shop.Tab("Главная");
            var checkout = Checkout("Маргарита");

            // The delivery label opens a time popup. "Доставить" picks the time, and Close
            // dismisses the popup through the host loop.
            Shop.Tap(checkout.FindByName<Label>("DeliveryBtn"));
            var time = Shop.Shown<PopupView>();
            Shop.Tap(time, "Доставить");
            Close();
            Shop.Tap(checkout.FindByName<Label>("PaymentMethodBtn"));
            // Paying the courier by card shows up later as PaymentType.CreditCard.
            Shop.Tap(Shop.Shown<PaymentMethods>(), "Курьеру по карте");
            Close();
            Shop.Tap(checkout.FindByName<Label>("DetuctingBonussesBtn"));
            var bonuses = Shop.Shown<DeductingBonuses>();
            // The user's bonuses load after the page appears. The slider is then set the way a
            // renderer would set it, here to 1.0, which the order shows as a 100 deduction.
            Shop.Until(() => bonuses.UserBonuses > 0);
            ((IElementController)Shop.Views(bonuses).OfType<Slider>().Single()).SetValueFromRenderer(Slider.ValueProperty, 1.0);
            Shop.Tap(bonuses, "Применить");
            // Applying bonuses closes the bonuses page and returns to the order page.
            Shop.Until(() => Shop.Current is CheckoutOrder);
            Shop.Tap(checkout, "Оформить заказ");
            var done = Shop.Shown<OrderCompleted>();

            Assert.Equal(Enums.PaymentType.CreditCard, done.ShoppingCart.PaymentType);
            Assert.NotNull(done.ShoppingCart.DeliveryDate);
            Assert.Equal(100, done.ShoppingCart.BonusDiscount);
            Assert.StartsWith("Спасибо! Ваш заказ принят", done.FindByName<Label>("OrderCompleteText").Text);
        }

        [Fact]
        public void Checkout_for_pickup_places_the_order()
        {
            Home();
            LogIn(_server.NewUser(withAddress: true));
            Shop.Tab("Главная");
            var checkout = Checkout("Пепперони");

            // Pickup carries no delivery charge, so DeliveryPrice is 0 on the completed order.
            Shop.Tap(checkout, "Самовывоз");
            Shop.Tap(checkout, "Оформить заказ");

            Assert.Equal(QualaLin.DbEntities.Enums.DeliveryTypes.PickUp, Shop.Shown<OrderCompleted>().ShoppingCart.DeliveryType);
            Assert.Equal(0, Shop.Shown<OrderCompleted>().ShoppingCart.DeliveryPrice);
        }

        [Fact]
        public void Checkout_refuses_delivery_from_a_store_point_whose_area_the_user_is_not_in()
        {
            Home();
            LogIn(_server.NewUser(withAddress: true));
            Shop.Tab("Главная");
            var checkout = Checkout("Маргарита");
            // The command opens the store point list directly, and choosing the Leningradsky point
            // makes the user's address fall outside its delivery zone.
            checkout.OpenStorePointsPage.Execute(null);
            var points = Shop.Shown<StorePointsList>();
            Shop.Until(() => points.StorePoints.Count > 0);
            Shop.Tap(points, "Ленинградский");
            Shop.Until(() => Shop.Current is CheckoutOrder);

            Shop.Tap(checkout, "Оформить заказ");

            // Placing the order ends in a message box about the delivery zone rather than a
            // completed order.
            Assert.Contains("вне зоны доставки", Shop.Answer("Закрыть"));
        }

        [Fact]
        public void Checkout_of_an_empty_cart_shows_the_order_failed()
        {
            Home();
            LogIn(_server.NewUser(withAddress: true));
            Shop.Tab("Главная");
            var cart = CartWith("Маргарита");
            // Removing the only line empties the cart, yet checkout still opens. Placing that
            // empty order leads to the failure page.
            Shop.Tap(cart, "–", 0);
            Shop.Tap(cart, "Оформить заказ");
            var checkout = Shop.Shown<CheckoutOrder>();
            Shop.Until(() => checkout.IsAllOk);

            Shop.Tap(checkout, "Оформить заказ");

            Shop.Shown<OrderFailed>();
        }

        [Theory]
        [InlineData("complete", typeof(OrderCompleted))]
        [InlineData("fail", typeof(PaymentFailed))]
        public void Checkout_paid_online_goes_through_the_payment_page(string aOutcome, Type aShown)
        {
            Home();
            LogIn(_server.NewUser(withAddress: true));
            Shop.Tab("Главная");
            var checkout = Checkout("Маргарита");
            Shop.Tap(checkout.FindByName<Label>("PaymentMethodBtn"));
            // Paying online by card sends order placement through PaymentPage and its WebView.
            Shop.Tap(Shop.Shown<PaymentMethods>(), "По карте онлайн");
            Close();

            Shop.Tap(checkout, "Оформить заказ");
            var payment = Shop.Shown<PaymentPage>();
            var web = Shop.Views(payment).OfType<WebView>().Single();
            var form = ((UrlWebViewSource)web.Source).Url;
            // The form URL is fetched outside the app to check that it is the payment form.
            Assert.Contains("Оплата заказа", new HttpClient().GetStringAsync(form).Result);
            // Redirects are turned off so the Location header of the form's answer can be read as
            // the next address.
            using (var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                // The outcome is posted to the form URL plus "/complete" or "/fail". Navigating is
                // then raised by hand with that target, resolved against the form URL, so the page
                // reacts as it would to a browser move.
                var next = browser.PostAsync(form + "/" + aOutcome, null).Result.Headers.Location;
                ((IWebViewController)web).SendNavigating(new WebNavigatingEventArgs(WebNavigationEvent.NewPage, web.Source, new Uri(new Uri(form), next).ToString()));
            }

            // The theory expects OrderCompleted for "complete" and PaymentFailed for "fail".
            Shop.Until(() => Shop.Current.GetType() == aShown);
        }

        #endregion

        #region Orders, addresses, store points

        [Fact]
        public void Order_history_shows_a_placed_order_and_reorders_it_into_the_cart()
        {
            Home();
            LogIn(_server.NewUser(withAddress: true));
            Shop.Tab("Главная");
            // Cappuccino is in drinks, so CartWithIn goes through the hot subcategory.
            var checkout = Checkout("Капучино", "Напитки");
            Shop.Tap(checkout, "Самовывоз");
            Shop.Tap(checkout, "Оформить заказ");
            // Closing the completed page returns home before the history tab is opened.
            Shop.Tap(Shop.Shown<OrderCompleted>(), "Закрыть");
            Shop.Until(() => Shop.Current is HomePage);

            Shop.Tab("История заказов");
            var history = Shop.Shown<OrdersHistoryPage>();
            // Orders stays null until loaded. A new user has exactly the one order just placed.
            Shop.Until(() => history.ViewModel.Orders?.Count == 1);
            // The details command takes the order id.
            history.ViewModel.ShowDetails.Execute(history.ViewModel.Orders[0].Id);
            var detail = Shop.Shown<HistoryOrderDetail>();
            Shop.Tap(detail, "Повторить заказ");
            var cart = Shop.Shown<ShoppingCartPage>();

            Assert.Equal("Капучино", cart.ShoppingCart.Cart.Single().Name);
        }

        [Fact]
        public void Addresses_are_added_made_default_and_deleted()
        {
            Home();
            var account = LogIn(_server.NewUser(withAddress: false));
            // The account page must finish loading before its addresses command is used.
            Shop.Until(() => !account.ViewModel.IsBusy);

            account.ViewModel.OpenAddressesPage.Execute(null);
            var addresses = Shop.Shown<Addresses>();
            Shop.Tap(addresses, "Добавить");
            var adding = Shop.Shown<AddingNewAddress>();
            // Values go onto the bound address object directly instead of through the entries.
            adding.Addr.AddressName = "Работа";
            adding.Addr.Street = "Арбат";
            adding.Addr.House = "1";
            Shop.Tap(adding, "Сохранить");
            Assert.Equal("Адрес успешно сохранен!", Shop.Answer("Закрыть"));
            // The test pops the adding page itself to get back to the list.
            adding.Navigation.PopAsync();
            Shop.Until(() => addresses.AddressList.Count == 1);

            // Tapping the address asks whether to make it the default. "Да" does so, and the
            // stored user takes its id.
            Shop.Tap(addresses, "Работа");
            Shop.Answer("Да");
            Shop.Until(() => addresses.AddressList[0].IsDefault);
            Assert.Equal(addresses.AddressList[0].Id, Application.Current.GetAppUser().AddressId);

            // The first control with this icon text deletes the address, and the confirmation
            // names it.
            Shop.Tap(addresses, "\uE801");
            Assert.Equal("Удалить Работа ?", Shop.Answer("да"));
            Shop.Until(() => addresses.AddressList.Count == 0);
        }

        [Fact]
        public void A_store_point_is_chosen_for_the_account()
        {
            Home();
            var account = LogIn(_server.NewUser(withAddress: false));

            account.OpenStorePointsPage.Execute(null);
            var points = Shop.Shown<StorePointsList>();
            Shop.Until(() => points.StorePoints.Count > 0);
            Shop.Tap(points, "Ленинградский");
            Shop.Until(() => Shop.Current is UserAccount);

            // Leningradsky is store point 2. The stored user takes that id, and the account shows
            // the point's address.
            Assert.Equal(2, Application.Current.GetAppUser().StorePointId);
            Assert.Equal("Ленинградский пр-т, 74", account.ViewModel.StorePointName);
        }

        #endregion

        #region Login, registration, password, account

        [Fact]
        public void Login_refuses_a_wrong_password()
        {
            Home();
            Shop.Tab("Личный кабинет");
            var login = Shop.Shown<LoginPage>();

            // The phone is the demo account's; only the password is wrong.
            login.FindByName<Entry>("Login").Text = "8" + DemoPhone.Substring(1);
            login.FindByName<Entry>("Password").Text = "wrong";
            Shop.Tap(login, "Войти");
            var message = login.FindByName<Label>("MessageLabel");
            Shop.Until(() => message.IsVisible);

            Assert.Equal("Введен неверный логин или пароль", message.Text);
            // A refused login leaves no stored user.
            Assert.Null(Application.Current.GetAppUser());
        }

        [Fact]
        public void Registration_checks_the_phone_with_the_four_digit_code_and_limits_resending()
        {
            Home();
            var registration = OpenRegistration();
            var phone = FillRegistration(registration);

            Shop.Tap(registration, "Дальше");
            var validation = Shop.Shown<RegistrationPhoneValidation>();
            // The view model holds the expected code, so the test can read and type it.
            Assert.Equal(4, validation.ViewModel.Code.Length);
            // The first two resends are answered normally, and the third is refused with a
            // five-minute wait.
            validation.ResendCode.Execute(null);
            Assert.Equal("Вот-вот должен поступить звонок", Shop.Answer("Закрыть"));
            validation.ResendCode.Execute(null);
            Shop.Answer("Закрыть");
            validation.ResendCode.Execute(null);
            Assert.Equal("Повторно звонок можно отправить через 5 мин", Shop.Answer("Закрыть"));
            // Typing the code into this entry completes registration without a tap, and the
            // account page follows.
            validation.FindByName<Entry>("LastNumbers").Text = validation.ViewModel.Code;

            var account = Shop.Shown<UserAccount>();
            Assert.Equal(phone, Application.Current.GetAppUser().Phonenumber);
        }

        [Fact]
        public void Registration_lets_anyone_in_when_the_server_allows_anyone()
        {
            // A separate server allows any phone through. Disposing it at the end of the using
            // block kills its process.
            using (var server = new ShopServer("--phone-verification AllowAnyone"))
            {
                Shop.Start(server.Url);
                Shop.Shown<HomePage>();
                var registration = OpenRegistration();
                var phone = FillRegistration(registration);

                // No validation page appears; "Дальше" leads straight to the account page.
                Shop.Tap(registration, "Дальше");

                Shop.Shown<UserAccount>();
                Assert.Equal(phone, Application.Current.GetAppUser().Phonenumber);
            }
        }

        [Fact]
        public void Password_reset_sends_a_code_and_sets_a_new_password()
        {
            var (phone, _) = _server.NewUser(withAddress: false);
            Home();
            Shop.Tab("Личный кабинет");
            var login = Shop.Shown<LoginPage>();
            // The login field holds the user's phone when the forgot-password link is tapped.
            login.FindByName<Entry>("Login").Text = "8" + phone.Substring(1);

            Shop.Tap(login, "Забыли пароль");
            var forget = Shop.Shown<ForgetPassword>();
            // Typing the code from the view model moves on to the reset page.
            forget.FindByName<Entry>("VerifyCode").Text = forget.ViewModel.Code;
            var reset = Shop.Shown<PasswordResetPage>();
            reset.FindByName<Entry>("Password").Text = "newpass1";
            reset.FindByName<Entry>("PasswordAgain").Text = "newpass1";
            Shop.Tap(reset, "Сменить пароль");
            Shop.Shown<LoginPage>();

            // LogIn fails the test unless the account page shows, so this proves the new password
            // works.
            LogIn(phone, "newpass1");
        }

        [Fact]
        public void User_account_saves_shows_messages_logs_out_and_deletes()
        {
            var (phone, password) = _server.NewUser(withAddress: false);
            Home();
            var account = LogIn(phone, password);
            // The test waits until the loaded name shows before editing it.
            Shop.Until(() => account.ViewModel.UserName == "Тест");

            account.FindByName<Entry>("NameEntry").Text = "Пётр";
            Shop.Tap(account, "Сохранить");
            Assert.Equal("Изменения успешно применены!", Shop.Answer("Закрыть"));
            // Saving also changes the name in the stored user.
            Assert.Equal("Пётр", Application.Current.GetAppUser().Name);

            ((IMenuItemController)account.ToolbarItems.Single(x => x.Text == "выйти")).Activate();
            // The "выйти" toolbar item logs out and returns home with no stored user.
            Shop.Until(() => Shop.Current is HomePage);
            Assert.Null(Application.Current.GetAppUser());

            account = LogIn(phone, password);
            // The stored user was cleared at logout, so the new name here has to come back from
            // the login.
            Assert.Equal("Пётр", account._AppUser.Name);
            // Deleting the account after confirming also clears the stored user.
            account.DeleteAccount.Execute(null);
            Shop.Answer("да");
            Shop.Until(() => Shop.Current is HomePage);
            Assert.Null(Application.Current.GetAppUser());
        }

        [Fact]
        public void A_logged_in_user_gets_each_of_the_stores_messages_at_the_next_start()
        {
            Home();
            LogIn(DemoPhone, DemoPassword);

            // This start keeps storage, so the user stays logged in and the store's messages come
            // one after another.
            Shop.Start(_server.Url, aFreshInstall: false);
            Assert.StartsWith("Промокод DEMO15", Shop.Answer("Закрыть"));
            // Settle runs the queued work that closing the first box started, so the free-delivery
            // box comes up next.
            Shop.Settle();

            Assert.Equal("Доставка бесплатно", Shop.Shown<MessageBoxView>().MessageBoxOptions.Title);
        }

        #endregion

        #region Promotions, bonuses, notifications

        [Fact]
        public void Promotions_list_opens_a_promotion_whose_products_open()
        {
            Home();
            Shop.Tab("Акции");
            var page = Shop.Shown<PromotionsPage>();
            // The test waits for the promotion text before tapping it.
            Shop.Until(() => Shop.Texts(page).Any(x => x.Contains("Скидка 10%")));

            Shop.Tap(page, "Скидка 10%");
            var details = Shop.Shown<PromotionDetails>();

            Assert.Equal("Неделя пиццы", details.Title);
            // The products are listed in the order the server gives for this promotion.
            Assert.Equal(new[] { "Пепперони", "Маргарита" }, details.PromotionProducts.Select(x => x.Name));
            Shop.Tap(details, "Маргарита");
            Assert.Equal("Маргарита", Shop.Shown<FoodDetails>().Product.Name);
        }

        [Fact]
        public void Bonuses_and_promo_codes_show_and_a_code_is_copied()
        {
            Home();
            LogIn(_server.NewUser(withAddress: false));
            Shop.Tab("Бонусы и промокоды");
            var page = Shop.Shown<BonussesAndPromoCodes>();
            Shop.Until(() => page.BonussesAndPromocodes.Promocodes?.Count > 0);

            Shop.Tap(page, "WELCOME10");
            // Settle runs the queued copy work. The page then shows a copied hint and the
            // clipboard holds the code.
            Shop.Settle();

            Assert.Equal("WELCOME10", Xamarin.Essentials.Clipboard.GetTextAsync().Result);
            Assert.Contains("Скопировано", Shop.Texts(page));
        }

        [Fact]
        public void Notifications_are_listed_and_marked_read_and_a_push_shows_a_local_notification()
        {
            Home();
            LogIn(_server.NewUser(withAddress: false));
            Shop.Tab("Уведомления");
            var page = Shop.Shown<Notifications>();
            Shop.Until(() => Shop.Texts(page).Contains("Мы открылись!"));
            // Opening the list marks notifications read on the server, so the unread count polled
            // through the API reaches zero.
            Shop.Until(() => _server.Get<int>("api/Notifications/GetUnreadedNotificationsCount/YOUR_STORE_ID", Application.Current.GetAppUser().AccessToken) == 0);

            var output = new StringWriter();
            var console = Console.Out;
            // Console output is captured around the delivered push because the local notification
            // is written there. The previous writer is put back right after.
            Console.SetOut(output);
            CrossFirebasePushNotification.Current.Deliver("all", new Dictionary<string, object> { ["title"] = "Скидка", ["body"] = "Пицца -20%" });
            Console.SetOut(console);

            Assert.Contains("Скидка: Пицца -20%", output.ToString());
        }

        #endregion

        #region Contact, documents, delivery terms, logs

        [Fact]
        public void Contact_shows_the_store_and_opens_documents_and_home_opens_delivery_terms()
        {
            Home();
            Shop.Tab("О нас / контакты");
            var contact = Shop.Shown<ContactPage>();
            // BindingContext becomes the store once it has loaded.
            Shop.Until(() => contact.BindingContext is QualaLin.DbEntities.Store);
            Assert.Contains("Пицца, роллы и напитки с доставкой.", Shop.Texts(contact));

            // Document "2" opens a web view whose page is the privacy policy.
            contact.OpenDoc.Execute("2");
            var docs = Shop.Shown<Docs>();
            var url = ((UrlWebViewSource)Shop.Views(docs).OfType<WebView>().Single().Source).Url;
            Assert.Contains("Политика конфиденциальности", new HttpClient().GetStringAsync(url).Result);
            Shop.Tap(docs, "Вернуться назад");
            Shop.Until(() => Shop.Current is ContactPage);

            Shop.Tab("Главная");
            var home = Shop.Shown<HomePage>();
            home.OpenDeliveryTerms.Execute(null);
            var terms = Shop.Shown<DeliveryTerms>();
            // The terms load after the page appears; three captions are expected.
            Shop.Until(() => terms.Terms.Count == 3);
            Assert.Equal("Стоимость доставки", terms.Terms[0].Caption);
        }

        [Fact]
        public void Visits_and_logs_reach_the_server()
        {
            Home();
            LogIn(_server.NewUser(withAddress: false));

            // Server output is polled until the login log line arrives. By then, the visit line is
            // expected too.
            Shop.Until(() => _server.Wrote("Пользователь залогинился"));
            Assert.True(_server.Wrote("Visit:"));
        }

        #endregion

        #region Steps

        /// <summary>
        /// Starts a fresh install and waits until home has its categories, which the other step
        /// helpers tap.
        /// </summary>
        HomePage Home()
        {
            Shop.Start(_server.Url);
            var home = Shop.Shown<HomePage>();
            Shop.Until(() => home.Categories != null);
            return home;
        }

        /// <summary>
        /// Logs in from the account section with the phone typed as "8..." (the field's mask makes it +7 ...).
        /// </summary>
        static UserAccount LogIn(string aPhone, string aPassword)
        {
            Shop.Tab("Личный кабинет");
            var login = Shop.Shown<LoginPage>();
            login.FindByName<Entry>("Login").Text = "8" + aPhone.Substring(1);
            login.FindByName<Entry>("Password").Text = aPassword;
            Shop.Tap(login, "Войти");
            // The test fails here unless the account page appears, so a refused login stops the
            // calling test.
            return Shop.Shown<UserAccount>();
        }

        /// <summary>
        /// From the home page: each product (found in its category) into the cart, then the cart.
        /// </summary>
        static UserAccount LogIn((string, string) aUser) => LogIn(aUser.Item1, aUser.Item2);

        /// <summary>
        /// Pizza is the default category, whose page lists products directly.
        /// </summary>
        static ShoppingCartPage CartWith(params string[] aProducts) => CartWithIn("Пицца", aProducts);

        /// <summary>
        /// Each product gets its own trip from the home page: open the category, go through the hot
        /// subcategory when it is not pizza, wait for the product, open it, add it and pop back to
        /// the root.
        /// </summary>
        static ShoppingCartPage CartWithIn(string aCategory, params string[] aProducts)
        {
            foreach (var product in aProducts)
            {
                var home = Shop.Shown<HomePage>();
                Shop.Until(() => home.Categories != null);
                Shop.Tap(home, aCategory);
                // Any category other than pizza is taken to show subcategories, and only the hot
                // subcategory is searched.
                Page list = aCategory == "Пицца" ? Shop.Shown<CategoryDetails>() : Shop.Shown<SubCategories>();
                if (list is SubCategories drinks)
                {
                    Shop.Tap(drinks, "Горячие");
                    list = Shop.Shown<ProductCategoryDetails>();
                }
                // Product lists fill after the page appears, so the step waits for the name before
                // tapping.
                Shop.Until(() => Shop.Texts(list).Contains(product));
                Shop.Tap(list, product);
                var food = Shop.Shown<FoodDetails>();
                AddToCart(food);
                // The pop is not awaited; the next Shown call runs the loop until home is back.
                food.Navigation.PopToRootAsync();
            }
            // The cart is opened from the home cart label once every product is in.
            Shop.Tap(Shop.Shown<HomePage>().FindByName<Label>("BtnShoppingCart"));
            return Shop.Shown<ShoppingCartPage>();
        }

        static CheckoutOrder Checkout(string aProduct, string aCategory = "Пицца")
        {
            var cart = CartWithIn(aCategory, aProduct);
            Shop.Tap(cart, "Оформить заказ");
            var checkout = Shop.Shown<CheckoutOrder>();
            // The step returns only when IsAllOk is true, so the order page has its data before
            // tests tap on it.
            Shop.Until(() => checkout.IsAllOk);
            return checkout;
        }

        /// <summary>
        /// The "+" of the food page's bottom bar.
        /// </summary>
        static void AddToCart(FoodDetails aFood) => Shop.Tap(Shop.Views(aFood).Last(x => x is Label label && label.Text == "+"));

        /// <summary>
        /// A tap beside the popup, which closes it.
        /// </summary>
        static void Close()
        {
            var closed = false;
            // The pop runs on the host loop and sets the flag when done. Until drives that loop
            // until then.
            QualaLin.Host.ShopHost.Loop.Enqueue(async () =>
            {
                await PopupNavigation.Instance.PopAsync();
                closed = true;
            });
            Shop.Until(() => closed);
        }

        static Registration OpenRegistration()
        {
            Shop.Tab("Личный кабинет");
            Shop.Tap(Shop.Shown<LoginPage>(), "Авторизоваться");
            return Shop.Shown<Registration>();
        }

        /// <summary>
        /// Fills the form for a new phone number and agrees to the terms; returns the number's digits.
        /// </summary>
        static string FillRegistration(Registration aPage)
        {
            // A random nine-digit tail after "79" keeps each registration's phone new on the
            // shared server.
            var digits = "79" + new Random().Next(100000000, 999999999);
            // The field gets "8" plus the digits after the leading 7, as a user would type it.
            aPage.FindByName<Entry>("PhonenumberEntry").Text = "8" + digits.Substring(1);
            aPage.FindByName<Entry>("EmailAddressEntry").Text = "new@example.org";
            aPage.FindByName<Entry>("NameEntry").Text = "Анна";
            aPage.FindByName<Entry>("LastnameEntry").Text = "Смирнова";
            aPage.FindByName<Entry>("Password").Text = "secret1";
            aPage.FindByName<Entry>("PasswordRepeat").Text = "secret1";
            // The terms are agreed through the command rather than a tap.
            aPage.AgreeWithTerms.Execute(null);
            return digits;
        }

        #endregion
    }
}
