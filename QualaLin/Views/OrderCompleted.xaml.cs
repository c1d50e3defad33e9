/*
 * Builds the order-confirmation page from the stored user, cart and settings, then empties the
 * stored cart and the order-history cache. The cart is read into ShoppingCart before clearing, so
 * the page still binds to that order; the command swaps the app's main page for the home view.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using QualaLin.ViewModels;
using QualaLin.DbEntities;
using static QualaLin.DbEntities.Settings;
using System.Net;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderCompleted : ContentPage
    {
        public AppUser _AppUser { get; set; }

        public ShoppingCartViewModel ShoppingCart { get; set; }

        public Command CompleteOrder { get; set; }

        public decimal Summa { get; set; }

        public Settings Settings = AppStorage.Settings(Application.Current);

        public OrderCompleted()
        {
            CompleteOrder = new Command(async () =>
            {
                Application.Current.MainPage = new MainPage("HOME");
            });

            _AppUser = AppStorage.GetAppUser(Application.Current, false, "");
            ShoppingCart = AppStorage.GetShoppingCart(Application.Current);
            // The total is taken here because the stored cart is cleared a few lines below.
            Summa = ShoppingCart.SummaWithDelivery;

            InitializeComponent();

            // Literal backslash-n pairs become a newline entity that HtmlDecode turns into a real
            // line break, and {phonenumber} becomes the user's phone.
            OrderCompleteText.Text = WebUtility.HtmlDecode(Settings.OrderCompleteText.Replace("\\n", "&#x0a;").Replace("{phonenumber}", _AppUser.Phonenumber));
            ContactPhone.Text = Settings.ContactPhone;

            AppStorage.ClearShoppingCart(Application.Current);

            AppStorage.ClearOrdersHistoryCache();

            // At most one discount panel is shown; any other discount type shows neither.
            if (ShoppingCart.UserDiscountType == DbEntities.Enums.UserDiscountTypes.PromoCode)
            {
                PromoCodeField.IsVisible = true;
            }
            else if(ShoppingCart.UserDiscountType == DbEntities.Enums.UserDiscountTypes.Bonus)
            {
                BonusDiscounts.IsVisible = true;
            }

            BindingContext = ShoppingCart.Cart;

            Completing();
        }

        private void Completing()
        {
            // Drops the stored "BONUSSES" entry from the app properties.
            Application.Current.Properties.Remove("BONUSSES");
        }
    }
}
