/*
 * xUnit tests that drive a shopping cart view model through its Add, Delete, AddIngredient and
 * RemoveIngredient commands and check the cart lines and the Summa total. The constructor runs
 * before every test and clears the platform cart. The stock test switches the global store type to
 * Store and sets it back to Restaurant in finally.
 */
using Enums;
using QualaLin.Constants;
using QualaLin.DbEntities;
using QualaLin.ViewModels;
using Xunit;

namespace QualaLin.Tests.Mobile
{
    public class ShoppingCartTests
    {
        public ShoppingCartTests()
        {
            // xUnit builds a new instance for every test, so this clears the platform cart before
            // each one.
            Shop.Platform().ClearShoppingCart();
        }

        static ProductViewModel Product() => new ProductViewModel { Id = "p1", Price = 100, Discount = 10, IsByPiece = true };

        [Fact]
        public void Adding_a_product_twice_keeps_one_line_with_both_in_the_total()
        {
            var cart = new ShoppingCartViewModel();

            cart.Add.Execute(Product());
            cart.Add.Execute(Product());

            Assert.Single(cart.Cart);
            Assert.Equal(2, cart.Cart[0].CountInCart);
            // Each piece counts 90 (price 100 less discount 10), so two pieces give 180.
            Assert.Equal(180, cart.Summa);
        }

        [Fact]
        public void Removing_the_last_one_drops_the_line()
        {
            var cart = new ShoppingCartViewModel();
            var product = Product();
            cart.Add.Execute(product);

            cart.Delete.Execute(product);

            Assert.Empty(cart.Cart);
            Assert.Equal(0, cart.Summa);
        }

        [Fact]
        public void Add_ons_count_into_the_line_total()
        {
            var cart = new ShoppingCartViewModel();
            cart.Add.Execute(Product());
            var cheese = new Ingredient { Id = 7, ProductId = "p1", Price = 30 };

            cart.AddIngredient.Execute(cheese);
            cart.AddIngredient.Execute(cheese);
            cart.RemoveIngredient.Execute(cheese);

            Assert.Equal(30, cart.Cart[0].SummaOfIngredients);
            // Two adds and one remove leave one cheese at 30, so the total is 90 + 30 = 120.
            Assert.Equal(120, cart.Summa);
        }

        [Fact]
        public void A_store_sells_up_to_the_last_piece_in_stock()
        {
            AppConstants.StoreType = StoreType.Store;
            try
            {
                var cart = new ShoppingCartViewModel();
                var product = new ProductViewModel { Id = "p2", Price = 100, IsByPiece = true, StockCount = 1 };

                cart.Add.Execute(product);
                cart.Add.Execute(product);

                // With StockCount 1 in Store mode, the second Add leaves the count at 1.
                Assert.Equal(1, Assert.Single(cart.Cart).CountInCart);
            }
            finally
            {
                AppConstants.StoreType = StoreType.Restaurant;
            }
        }
    }
}
