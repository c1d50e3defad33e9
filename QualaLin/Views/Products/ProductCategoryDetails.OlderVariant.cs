/*
 * Shows a page of subcategories of one parent category, with each subcategory's products laid out
 * in a two-column grid. The constructor fills the view model and starts GenerateCategoryButtons,
 * which fetches the subcategories, sets each product's cart count, image and grid position, then
 * shows the content or a no-content message. LoadMore appends further pages to a single
 * subcategory using the same grid positioning. Clicks add a product to ShoppingCart or open a
 * details page.
 */
using QualaLin.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QualaLin.Model;
using QualaLin.Constants;
using QualaLin.Requests.Models;
using QualaLin.ViewModels;
using QualaLin.Helpers;

namespace QualaLin.Views.Products
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductCategoryDetails : ContentPage
    {
        public ProductCategoryDetails (Category parentCategory)
        {
            InitializeComponent ();

            // SubCats starts as an empty list until GenerateCategoryButtons replaces it; that call
            // is not awaited, so the constructor returns before the data arrives.
            viewModel.Query = "app/Product/GetProductsByCategory";
            viewModel.pageTitle = parentCategory.Name;   //Page Title
            viewModel.ParentCategoryId = parentCategory.Id;
            viewModel.SubCats = new List<CategoryVM>();

            this.GenerateCategoryButtons(parentCategory);
            
        }

        private DataTemplate CategoryButtonTemplate()
        {
            return new DataTemplate(() =>
            {
                var button = new Button
                {
                    CornerRadius = 10,
                    Padding = new Thickness(10, 3),
                    FontSize = 14,
                    FontAttributes = FontAttributes.None,
                    HeightRequest = 25,
                    TextColor = Color.FromHex("#222222"),
                    BackgroundColor = Color.FromHex("#F2F3F5"),
                    BorderColor = Color.Transparent,
                    Margin = new Thickness(5, 0)
                };
                button.Clicked += Button_Clicked;
                button.SetBinding(Button.TextProperty, "Name");
                // Binding the context to "." makes the button's BindingContext the bound item
                // itself, so a click handler can read which subcategory was chosen.
                button.SetBinding(BindableObject.BindingContextProperty, ".");
                return button;
            });
        }

        public async void LoadMore(object _category)
        {
            var category = _category as CategoryVM;

            // CurrentPage is incremented before the fetch, so the request asks for the page after
            // the last one shown.
            category.CurrentPage += 1;
            category.IsLoadingActivityIndicatorEnabled = true;

            var items = await new ProductsModel().GetAsync(category.Id, category.CurrentPage);

            foreach (SaleItem item in items.Item1)
            {
                ProductViewModel _item = new ProductViewModel(item)
                {
                    CountInCart = ShoppingCart.Cart.FirstOrDefault(z => z.Id == item.Id)?.CountInCart ?? 0m,
                    ImageAspect = (Aspect)Settings.AspectImages
                };

                // set the grid parameters
                _item.ColIndex = category.ItemCount % 2;
                // Items fill two columns: with ItemCount 0 the item goes to column 0 of row r, and
                // RowIndex stays r; with ItemCount 1 it goes to column 1 of row r, and RowIndex
                // becomes r+1.
                _item.RowIndex = category.RowIndex;
                category.RowIndex += _item.ColIndex;
                category.ItemCount += 1;

                category.Products.Add(_item);
            }

            // The load-more button turns off when CurrentPage reaches PagesCount - 1; with
            // PagesCount 3 that happens once CurrentPage becomes 2.
            if (category.CurrentPage == category.PagesCount - 1)
            {
                category.IsLoadMoreBtnEnabled = false;
            }

            category.IsLoadingActivityIndicatorEnabled = false;
        }

        public void OnProductClicked(object product)
        {
            // The product is added only if the cart command allows it and a product was passed.
            if (ShoppingCart.Add.CanExecute(null) && product != null)
            {
                var _product = (ProductViewModel)product;
                ShoppingCart.Add.Execute(_product);

                // After the add, the count is read back from the cart; it is 0 if the product is
                // not found there.
                _product.CountInCart = ShoppingCart.Cart.FirstOrDefault(z => z.Id == _product.Id)?.CountInCart ?? 0m;
            }
        }

        public async void Product_Clicked(object _product) 
		{
            // A StoreType of 0 opens ProductDetails, and any other value opens FoodDetails with
            // the same view model.
            if (AppConstants.StoreType == 0)
            {
                var product = _product as ProductViewModel;
                await Navigation.PushAsync(new Views.Products.ProductDetails(product));
            }
			else
			{
                var food = _product as ProductViewModel;
                await Navigation.PushAsync(new Views.Products.FoodDetails(food));
			}
            
		}

        public async void GenerateCategoryButtons(Category parentCategory)
        {
            var subCategoryData = await new ProductsModel().GetProductsByParentCategoryId(parentCategory.Id);
            // An empty result shows the no-content message, while StackContent stays hidden
            // further down.
            if(subCategoryData.Count == 0)
            {
                NoContentMessage.IsVisible = true;
            }

            foreach (var item in subCategoryData)
            {
                // Load more is offered only when a subcategory has more than one page.
                item.IsLoadMoreBtnEnabled = item.PagesCount > 1;

                foreach (var _item in item.Products)
                {
                    _item.CountInCart = ShoppingCart.Cart.FirstOrDefault(z => z.Id == _item.Id)?.CountInCart ?? 0m;
                    _item.ImageAspect = (Aspect)Settings.AspectImages;
                    _item.ImageSource = ImageHelper.GetImageSource(_item.ImageURI);

                    // set the grid parameters
                    _item.ColIndex = item.ItemCount % 2;
                    _item.RowIndex = item.RowIndex;
                    item.RowIndex += _item.ColIndex;
                    item.ItemCount += 1;
                }
            }

            viewModel.SubCats = subCategoryData;

            if(subCategoryData.Count > 0)
            {
                // When any subcategory was returned, the first child of category_buttons is
                // highlighted with white text on red.
                if (category_buttons?.Children[0] != null)
                {
                    Button firstBtn = (Button)category_buttons.Children[0];
                    firstBtn.TextColor = Color.FromHex("#ffffff");
                    firstBtn.BackgroundColor = Color.FromHex("#D50004");
                }
            }

            // The activity indicator is stopped and hidden whether or not any data came back.
            activityIndicator.IsRunning = activityIndicator.IsVisible = false;

            if (subCategoryData.Count > 0)
            {
                StackContent.IsVisible = true;
            }

        }
    }
}
