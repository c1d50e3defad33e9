/*
 * Shows a parent category's subcategories as stacked sections of products in two-column grids,
 * with a row of category buttons that follows the vertical scroll. The constructor builds the
 * paging, details and add-to-cart commands, then loads the subcategories on the main thread,
 * setting each product's cart count, image and grid cell. Scrolling highlights the button of the
 * section in view, and clicking a button scrolls to its section. ItemCount and RowIndex on each
 * CategoryVM are shared by the first load and LoadMore, so later pages continue the grid where the
 * earlier items stopped.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using QualaLin.Constants;
using QualaLin.DbEntities;
using QualaLin.Entities;
using QualaLin.Model;
using QualaLin.ViewModels;
using Plugin.SecureStorage;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Command = Xamarin.Forms.Command;

namespace QualaLin.Views.Products
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductCategoryDetails : ContentPage
    {
        public Settings Settings;
        public ShoppingCartViewModel ShoppingCart { get; }
        public ProductCategoryDetailsVM viewModel { get; set; }
        public Command OpenDetails { get; private set; }
        public Command AddProductToCart { get; set; }
        public Category ParentCategory { get; }
        public Command LoadMore { get; set; }

        public ProductCategoryDetails(Category parentCategory, ObservableCollection<Category> subCategoryLines)
        {
            Settings = AppStorage.Settings(Application.Current);
            // Expects a CategoryVM as its parameter. CurrentPage is raised before the fetch, so
            // each call asks for the page after the last one loaded; only Item1 of the result is
            // used.
            LoadMore = new Command(async _category =>
            {
                CategoryVM category = _category as CategoryVM;
                category.CurrentPage++;
                category.IsLoadingActivityIndicatorEnabled = true;
                ProductsModel productsModel = new ProductsModel();
                var products = (await productsModel.GetAsync(category.Id, category.CurrentPage)).Item1;
                foreach (var item in products)
                {
                    ProductViewModel product = new ProductViewModel(item)
                    {
                        CountInCart = ShoppingCart.Cart.FirstOrDefault(z => z.Id == item.Id)?.CountInCart ?? 0,
                        ImageAspect = (Aspect)Settings.AspectImages
                    };
                    // Items alternate between column 0 and column 1, and the row grows after each
                    // column-1 item. Four items from an empty category land at (col 0, row 0), (1,
                    // 0), (0, 1), (1, 1).
                    product.ColIndex = category.ItemCount % 2;
                    product.RowIndex = category.RowIndex;
                    category.RowIndex += product.ColIndex;
                    category.ItemCount++;
                    category.Products.Add(product);
                }

                // Treats PagesCount - 1 as the last page index. With PagesCount 3, the button
                // hides once the call that fetched page 2 finishes.
                if (category.CurrentPage == category.PagesCount - 1)
                {
                    category.IsLoadMoreBtnEnabled = false;
                }
                
                category.IsLoadingActivityIndicatorEnabled = false;
            });

            ParentCategory = parentCategory;
            ShoppingCart = AppStorage.GetShoppingCart(Application.Current);
            viewModel = new ProductCategoryDetailsVM();
            OpenDetails = new Command(async _product =>
            {
                var product = _product as ProductViewModel;
                if (AppConstants.StoreType == Enums.StoreType.Store)
                {
                    await Navigation.PushAsync(new ProductDetails(product));
                }
                else
                {
                    await Navigation.PushAsync(new FoodDetails(product));
                }
                
            });
            AddProductToCart = new Command(product =>
            {
                // Runs only when the cart's Add command can run and a product was passed. The
                // count is then read back from the cart, so this tile shows the cart's number.
                if (ShoppingCart.Add.CanExecute(null) && product != null)
                {
                    var _product = (ProductViewModel)product;
                    ShoppingCart.Add.Execute(_product);
                    _product.CountInCart = ShoppingCart.Cart.FirstOrDefault(z => z.Id == _product.Id)?.CountInCart ?? 0;
                }
            });
            InitializeComponent();
            BindingContext = viewModel;
            CategoriesScroll.Scrolled += CategoriesScroll_Scrolled;

            // Runs after InitializeComponent, so the named elements used below exist when the
            // results arrive.
            Device.BeginInvokeOnMainThread(async () =>
            {
                ProductsModel model = new ProductsModel();
                ObservableCollection<CategoryVM> subcategories = await model.GetProductsByParentCategoryId(parentCategory.Id);
                if (subcategories.Count == 0)
                {
                    NoContentMessage.IsVisible = true;
                }
                foreach (var category in subcategories)
                {
                    // The load-more button appears only when the category has more than one page.
                    category.IsLoadMoreBtnEnabled = category.PagesCount > 1;
                    foreach (var product in category.Products)
                    {
                        product.CountInCart = ShoppingCart.Cart.FirstOrDefault(z => z.Id == product.Id)?.CountInCart ?? 0;
                        product.ImageAspect = (Aspect)Settings.AspectImages;
                        product.ImageSource = Helpers.ImageHelper.GetImageSource(product.ImageURI);
                        product.ColIndex = category.ItemCount % 2;
                        product.RowIndex = category.RowIndex;
                        category.RowIndex += product.ColIndex;
                        category.ItemCount++;
                    }
                }
                viewModel.SubCats = subcategories;
                if (subcategories.Count > 0)
                {
                    // Highlights the first category button, since the first section is in view
                    // before any scrolling.
                    if (category_buttons?.Children[0] is Button btn)
                    {
                        btn.TextColor = Color.FromHex("#ffffff");
                        btn.BackgroundColor = Color.FromHex("#D50004");
                    }
                }
                activityIndicator.IsRunning = activityIndicator.IsVisible = false;
                if (subcategories.Count > 0)
                {
                    StackContent.IsVisible = true;
                }
            });
        }


        private void CategoriesScroll_Scrolled(object sender, ScrolledEventArgs e)
        {
            try
            {
                int index = 0;
                for (; index < CategoriesList.Children.Count; index++)
                {
                    // Because && binds tighter than ||, the test is met by the first section whose
                    // bottom edge is at or below ScrollY. With sections at Y 0 (height 500) and Y
                    // 500 (height 400), ScrollY 600 selects index 1. If no section matches, index
                    // ends equal to the child count.
                    if (index != CategoriesList.Children.Count - 1 &&
                        e.ScrollY <= CategoriesList.Children[index].Y + CategoriesList.Children[index].Height / 2 ||
                        e.ScrollY <= CategoriesList.Children[index].Y + CategoriesList.Children[index].Height)
                    {
                        break;
                    }
                }
                // Every button is reset to the idle colours before one is highlighted.
                foreach (Button button in category_buttons.Children)
                {
                    button.TextColor = Color.FromHex("#222222");
                    button.BackgroundColor = Color.FromHex("#F2F3F5");
                }
                // When no section matched, no button is highlighted.
                if (index < category_buttons.Children.Count)
                {
                    var btn = (Button)category_buttons.Children[index];
                    btn.TextColor = Color.FromHex("#ffffff");
                    btn.BackgroundColor = Color.FromHex("#D50004");
                    CategoryButtonScroll.ScrollToAsync(btn.X, 0, true);
                }
            }
            catch (Exception exception)
            {
                // Any exception stops this update, and the buttons keep whatever colours they had
                // reached.
                exception.ToString();
            }

        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // The clicked button's BindingContext is read as a Category and matched by Id against
            // SubCats to find the section with the same position.
            string category_id = ((Category) ((Button) sender).BindingContext).Id;
            int index = 0;
            for (; index < viewModel.SubCats.Count; index++)
            {
                if (viewModel.SubCats[index].Id == category_id)
                {
                    break;
                }
            }
            // Scrolls to the top of the matching section. The Scrolled handler then moves the
            // highlight to the button of the section in view.
            CategoriesScroll.ScrollToAsync(0, CategoriesList.Children[index].Y, true);
        }

        private async void OpenShoppingCartPage_OnTapped(object sender, EventArgs e)
        {
            // The cart page opens only when the cart holds at least one item.
            if (ShoppingCart.Cart.Count == 0) return;
            await Navigation.PushAsync(new ShoppingCartPage());
        }
    }
}
