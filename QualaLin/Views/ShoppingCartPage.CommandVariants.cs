/*
 * Handles product taps and promo codes for the shopping cart page. Product taps open a detail page
 * that depends on the store type. Applying a promo code copies it onto the shared ShoppingCart
 * view model, shows the promo label and saves the cart. Removing a code clears it from the cart
 * and hides the label.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using QualaLin.Constants;
using QualaLin.Views.Checkout;
using QualaLin.ViewModels;
using QualaLin.DbEntities;
using QualaLin.Utils;
using QualaLin.DbEntities.Enums;
using QualaLin.Services;

namespace QualaLin.Views
{
    public partial class ShoppingCartPage : ContentPage
    {
        public ShoppingCartViewModel ShoppingCart { get; set; }
        public Command RemovePromoCode { get; set; }

        async void ProductTapped(object _product)
        {
            var _prod = _product as ProductViewModel;
            // General stores open ProductDetails, and every other store type opens FoodDetails.
            if ((int)AppConstants.StoreType == (int)EnumAppStoreType.General)
                await Navigation.PushAsync(new ProductDetails(_prod));
            else
                await Navigation.PushAsync(new QualaLin.Views.Products.FoodDetails(_prod));
        }

        /// <summary>
        /// Only the promo line in Item2 is read.
        /// </summary>
        void HandlePromoCodeDetailedAction(Page page, Tuple<bool, PromoCodeLine> promoCode)
        {
            ShoppingCart.PromoCode = promoCode.Item2.PromoCode;
            ShoppingCart.PromocodeType = promoCode.Item2.Type;
            ShoppingCart.PromoCodeDiscount = promoCode.Item2.Value;
            ShoppingCart.UserDiscountType = UserDiscountTypes.PromoCode;

            PromoCodeLabel.IsVisible = true;
            // Saving after all four fields are set stores the applied discount as a whole.
            AppStorage.SaveShoppingCart(Application.Current, ShoppingCart);
        }

        /// <summary>
        /// This clears the code without calling AppStorage.SaveShoppingCart.
        /// </summary>
        private void RemovePromoCodeAction()
        {
            ShoppingCart.RemovePromoCode();
            PromoCodeLabel.IsVisible = false;
        }
    }
}
