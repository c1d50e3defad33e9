/*
 * Saves a cart through the application and reads it back after its in-memory entry is removed. The
 * copy must be a new object with its promo code, line and total intact.
 */
using QualaLin.ViewModels;
using Xunit;

namespace QualaLin.Tests.Mobile
{
    public class AppStorageTests
    {
        [Fact]
        public void The_saved_cart_is_read_back_from_secure_storage()
        {
            var app = Shop.Platform();
            var cart = new ShoppingCartViewModel { PromoCode = "SALE" };
            cart.Cart.Add(new ProductViewModel { Id = "p2", Name = "Tea", Price = 50, CountInCart = 3 });
            app.SaveShoppingCart(cart);
            // Removing this key means the read-back cannot reuse the property entry, so
            // GetShoppingCart has to rebuild the cart from what SaveShoppingCart stored.
            app.Properties.Remove("SHOPPING_CART");

            var stored = app.GetShoppingCart();

            Assert.NotSame(cart, stored);
            Assert.Equal("SALE", stored.PromoCode);
            Assert.Equal("Tea", stored.Cart[0].Name);
            // The total is 3 × 50 = 150.
            Assert.Equal(150, stored.Summa);
        }
    }
}
