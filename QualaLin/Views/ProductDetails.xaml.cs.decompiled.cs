/*
 * Shows one product's details page, bound to Product, with its cart count read from the app's
 * shared shopping cart. Price, description and specification labels are hidden when there is
 * nothing to show, and tapping the cart opens the cart page.
 */
using System;
using QualaLin.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProductDetails : ContentPage
	{
		public ShoppingCartViewModel ShoppingCart { get; set; }

		public ProductViewModel Product { get; set; }

		public ProductDetails(ProductViewModel product)
		{
			ShoppingCart = AppStorage.GetShoppingCart(Application.Current);
			Product = (ProductViewModel)product.Clone();
			// Takes the count from the cart entry with the same Id; if the product is not in the
			// cart, the count is 0.
			Product.CountInCart = System.Linq.Enumerable.FirstOrDefault(ShoppingCart.Cart, (ProductViewModel z) => z.Id == Product.Id)?.CountInCart ?? 0m;
			Product.ImageSource = QualaLin.Helpers.ImageHelper.GetImageSource(Product.ImageURI);
			InitializeComponent();
			base.BindingContext = Product;
			// The checks read the constructor argument, not the bound Product.
			if (product.Discount == 0m)
			{
				LabelPrice.IsVisible = false;
			}
			if (string.IsNullOrEmpty(product.Description))
			{
				LabelDescription.IsVisible = (LabelDescriptionLine.IsVisible = false);
			}
			if (product.Specifications == null || product.Specifications.Count == 0)
			{
				LabelSpecifications.IsVisible = (LabelSpecificationsLine.IsVisible = false);
			}
		}

		private async void OpenShoppingCartPage_OnTapped(object sender, EventArgs e)
		{
			// An empty cart leaves the tap with no effect.
			if (ShoppingCart.Cart.Count != 0)
			{
				await base.Navigation.PushAsync(new ShoppingCartPage());
			}
		}
	}
}
