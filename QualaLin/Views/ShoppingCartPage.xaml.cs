/*
 * Shows the shopping cart loaded from AppStorage, together with the app settings and the current
 * user, and binds the page to itself so the XAML can use its commands and properties. The
 * constructor builds the commands first, then calls InitializeComponent and sets which promo-code,
 * checkout and notice controls are visible from the settings and the cart. While the page is
 * visible, MessagingCenter messages either apply a promo code to the cart and save it, or switch
 * the app to the home page once the cart is empty. Checkout needs a signed-in user; otherwise a
 * dialog offers to open the account page.
 */
using QualaLin.Constants;
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.ViewModels;
using QualaLin.Views.Products;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace QualaLin.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ShoppingCartPage : ContentPage
	{
		public Settings Settings;


		public ShoppingCartViewModel ShoppingCart { get; set; }
		public Command ClearShoppingCartCommand { get; set; }  //  очистить корзину
		public Command RemovePromoCode { get; set; }
		public Command InputPromoCode { get; set; }
		public Command OpenProductPage { get; set; }
		public AppUser AppUser { get; set; }

		/// <summary>
		/// The properties are plain auto-properties that raise no change notification, so they are
		/// all assigned before BindingContext is set, and bindings read their final values.
		/// </summary>
		public ShoppingCartPage()
		{
			Settings = AppStorage.Settings(Xamarin.Forms.Application.Current);

			ShoppingCart = AppStorage.GetShoppingCart(Application.Current);

			InputPromoCode = new Command(async () =>
			{
				await PopupNavigation.Instance.PushAsync(new PromoCodeInput());
			});

			OpenProductPage = new Command(async (object _product) =>
			{
				// If the command parameter is not a ProductViewModel, the cast yields null, and
				// null is passed on to the details page.
				var product = _product as ProductViewModel;

				// The default StoreType value opens ProductDetails, and any other store type
				// opens FoodDetails.
				if (AppConstants.StoreType == default(Enums.StoreType))
				{
					await Navigation.PushAsync(new ProductDetails(product));
				}
				else
				{
					await Navigation.PushAsync(new FoodDetails(product));
				}
			});

			AppUser = AppStorage.GetAppUser(Application.Current, false, "");

			ClearShoppingCartCommand = new Command(() =>
			{
				AppStorage.ClearShoppingCart(Application.Current);

				// Replacing MainPage discards the whole navigation stack rather than popping this
				// page.
				Application.Current.MainPage = new MainPage("HOME");
			});

			RemovePromoCode = new Command(() =>
			{
				ShoppingCart.RemovePromoCode();

				// The label's visibility is set in code rather than bound, so it is hidden here by
				// hand.
				PromoCodeLabel.IsVisible = false;
			});


			InitializeComponent();


			BindingContext = this;

			Title = "Корзина";


			// есть ли промо-код
			if (!string.IsNullOrEmpty(ShoppingCart.PromoCode))
			{
				PromoCodeLabel.IsVisible = true;
			}

			InputPromoCodeButton.IsVisible = Settings.PromoCode;

			if (!Settings.AllowOrders)
			{
				BtnCheckoutOrder.IsVisible = false;

				// When the setting holds no message, the built-in Russian text is shown.
				TxtWhenOrdersNotAllowed.Text = string.IsNullOrEmpty(Settings.MessageOnStopTakingOrders) ? "В связи с большим объемом заказов приём заказов временно приостановлены" : Settings.MessageOnStopTakingOrders;

				AllowOrdersLabel.IsVisible = true;
			}

			if (AppUser == null)
			{
				// Without a user, the checkout button stays visible and only takes the inactive
				// colour. Its click handler then shows the sign-in dialog.
				BtnCheckoutOrder.BackgroundColor = (Color)Xamarin.Forms.Application.Current.Resources["AppLightDeactiveColor"];
			}

			foreach (var item in ShoppingCart.Cart)
			{
				// The numeric setting is cast straight to the Aspect enum and applied to each cart
				// item.
				item.ImageAspect = (Aspect)Settings.AspectImages;
			}
		}

		async void ButtonCheckoutTheOrder_Clicked(object sender, EventArgs e)
		{
			if (AppUser != null)
				await Navigation.PushAsync(new CheckoutOrder());
			else
				MessageBox.ShowDialog("Уведомление", "Для продолжение нужно войти в свой аккаунт или создайть новый",
				  "Перейти", "Закрыть").OnAccept(() =>
				  {
					  Application.Current.MainPage = new MainPage("USER_ACCOUNT");

				  }).OnClose(null);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();

			// The cart and label are updated only while this page stays subscribed; the
			// "PROMO_CODE" subscription is removed when the page disappears.
			MessagingCenter.Subscribe<Page, Tuple<bool, PromoCodeLine>>(this, "PROMO_CODE",
			(Page page, Tuple<bool, PromoCodeLine> promoCode) =>
			{
				// действует промо-код
				ShoppingCart.PromoCode = promoCode.Item2.PromoCode;
				// The cart is filled and saved in this handler, so the applied code persists after
				// the page closes.
				ShoppingCart.PromocodeType = promoCode.Item2.Type;
				ShoppingCart.PromoCodeDiscount = promoCode.Item2.Value;
				ShoppingCart.UserDiscountType = DbEntities.Enums.UserDiscountTypes.PromoCode;
				PromoCodeLabel.IsVisible = true;
				AppStorage.SaveShoppingCart(Application.Current, ShoppingCart);
			});

			MessagingCenter.Subscribe<ShoppingCartViewModel>(this, "CART_IS_EMPTY", (ShoppingCartViewModel cart) =>
			{
				Application.Current.MainPage = new MainPage("HOME");
			});

			// This check runs on each appearance because the cart's promo code may have changed
			// while another page was shown.
			if (string.IsNullOrEmpty(ShoppingCart.PromoCode))
			{
				PromoCodeLabel.IsVisible = false;
			}
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			// The type arguments must match those used in Subscribe, or the subscriptions stay
			// registered.
			MessagingCenter.Unsubscribe<ShoppingCartViewModel>(this, "CART_IS_EMPTY");
			MessagingCenter.Unsubscribe<Page, Tuple<bool, PromoCodeLine>>(this, "PROMO_CODE");
		}
	}
}
