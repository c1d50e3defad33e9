/*
 * Shows the products of one category as a two-column grid, paging them in from
 * ProductsModel.GetAsync. The constructor starts the first page load on the main thread, and the
 * LoadMore command adds each later page. Both paths use the shared ItemCount and RowIndex counters
 * to place each item. Each item's cart count is taken from the app's shopping cart. The page binds
 * to itself, so its commands and Products drive the XAML.
 */
using QualaLin.Constants;
using QualaLin.Entities;
using QualaLin.Model;
using QualaLin.ViewModels;
using Rg.Plugins.Popup.Animations;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views {
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CategoryDetails : ContentPage {
		/// <summary>
		/// Total page count reported by the first fetch; pages are numbered from 0.
		/// </summary>
		public int                            PagesCount;
		public int                            CurrentPage;
		public DbEntities.Settings            Settings = AppStorage.Settings (Application.Current);
		public int RowIndex;
		/// <summary>
		/// Running count of placed items, and RowIndex is the grid row for the next item; both must
		/// persist across pages so the grid continues where it left off.
		/// </summary>
		public int ItemCount;
		public ObservableCollection<ProductViewModel> Products    { get; set; } = new ObservableCollection<ProductViewModel> ();
		public Category                       CurrentCategory { get; set; }
		public ShoppingCartViewModel          ShoppingCart    { get; set; }
		public Command                        AddProductToCart { get; set; }
		public Command                        OpenDetails { get; set; }
		public Command                        LoadMore { get; set; }

		public CategoryDetails (Category category) {
			LoadMore = new Command (async () => {
				ActivityLoadingData.IsVisible = ActivityLoadingData.IsRunning = true;
				CurrentPage++;
				ProductsModel model = new ProductsModel ();
				var items = await model.GetAsync (category.Id, CurrentPage);
				foreach (var item in items.Item1) {
					var cartProduct = ShoppingCart.Cart.FirstOrDefault (z => z.Id == item.Id);
					var product = new ProductViewModel (item) {
						CountInCart    = cartProduct?.CountInCart ?? 0,
						ImageAspect    = (Aspect) Settings.AspectImages,
					};
					// Alternates columns and moves to a new row after each right-hand item: items
					// 0,1,2 get (row 0,col 0), (row 0,col 1), (row 1,col 0).
					product.ColIndex = ItemCount % 2;
					product.RowIndex = RowIndex;
					RowIndex = RowIndex + product.ColIndex;
					ItemCount++;
					Products.Add (product);
				}

				// Hides the button once the last page index is loaded; with PagesCount 3 it hides
				// after page 2.
				if (CurrentPage >= PagesCount - 1) {
					LoadMoreBtn.IsVisible = false;
				}
				ActivityLoadingData.IsVisible = ActivityLoadingData.IsRunning = false;
			});
			ShoppingCart = AppStorage.GetShoppingCart (Application.Current);
			CurrentCategory = (Category) category.Clone ();
			AddProductToCart = new Command ((product) => {
				if (ShoppingCart.Add.CanExecute (default) && product != null) {
					var _product = (ProductViewModel) product;
					ShoppingCart.Add.Execute (_product);
					// Re-reads the count from the cart after adding so the item shows the cart's
					// total.
					_product.CountInCart = ShoppingCart.Cart.FirstOrDefault (z => z.Id == _product.Id)?.CountInCart ?? 0;
				}
			});
			InitializeComponent ();
			BindingContext = this;
			// Fetches page 0 and updates controls on the main thread after InitializeComponent has
			// created them.
			Device.BeginInvokeOnMainThread (async () => {
				var model = new ProductsModel ();
				var (products, pagesCount) = await model.GetAsync (category.Id, 0);
				PagesCount = pagesCount;
				// One page or none means there is nothing more to load.
				if (PagesCount <= 1) {
					LoadMoreBtn.IsVisible = false;
				}

				if (products.Count == 0) {
					NoContentMessage.IsVisible = true;
				}

				foreach (var item in products) {
					var cartProduct = ShoppingCart.GetById (item.Id);
					var product = new ProductViewModel (item) {
						CountInCart    = cartProduct?.CountInCart ?? 0,
						ImageAspect    = (Aspect) Settings.AspectImages,
					};
					product.ColIndex = ItemCount % 2;
					product.RowIndex = RowIndex;
					RowIndex = RowIndex + product.ColIndex;
					ItemCount++;
					Products.Add (product);
				}
				activityIndicator.IsRunning = activityIndicator.IsVisible = false;
				if (Products.Count > 0) {
					StackContent.IsVisible = true;
				}
			});
			OpenDetails = new Command (async (_product) => {
				ProductViewModel product = _product as ProductViewModel;
				// The store type picks which details page opens.
				if (AppConstants.StoreType == Enums.StoreType.Store) {
					await Navigation.PushAsync (new ProductDetails (product));
				} else {
					await Navigation.PushAsync (new QualaLin.Views.Products.FoodDetails (product));
				}
			});
		}
		async void OpenShoppingCartPage_OnTapped (object sender, EventArgs e) {
			// Tapping with an empty cart does nothing.
			if (ShoppingCart.Cart.Count == 0) {
				return;
			}
			await Navigation.PushAsync (new ShoppingCartPage ());
		}
	}
}
