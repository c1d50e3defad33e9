/*
 * Shows one promotion on a page. Its product list is loaded into view models, each given column
 * and row indexes two to a row, and each seeded with its count already in the shared shopping
 * cart. Two commands serve the product cards: one adds a product through the cart's own Add
 * command, and the other opens the product's details page. The promotion itself becomes the
 * binding context.
 */
using QualaLin.Constants;
using QualaLin.ViewModels;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PromotionDetails : ContentPage
    {
        public DbEntities.Settings Settings;


        public ShoppingCartViewModel ShoppingCart
        {
            get;
        }

        public DbEntities.Promotion PromotionLine
        {
            get; set;
        }


        public ObservableCollection<ProductViewModel> PromotionProducts
        {
            get;
            set;
        }


        public Command AddProductToCart
        { get; set; }

        public Command OpenDetails
        { get; set; }

        public PromotionDetails(DbEntities.Promotion promotion)
        {
            Settings = AppStorage.Settings(Application.Current);

            PromotionProducts = new ObservableCollection<ProductViewModel>();

            ShoppingCart = AppStorage.GetShoppingCart(Application.Current);

            PromotionLine = promotion;

            // Adding runs only when the cart's Add command can run. Afterwards the product's count
            // is read back from the cart and becomes 0 if no cart line has its Id.
            AddProductToCart = new Command((product) =>
            {
                if (ShoppingCart.Add.CanExecute(null))
                {
                    if (product != null)
                    {
                        var _product = (ProductViewModel)product;
                        ShoppingCart.Add.Execute(_product);
                        _product.CountInCart = ShoppingCart.Cart.FirstOrDefault(z => z.Id == _product.Id)?.CountInCart ?? 0;
                    }
                }

            });

            // The cards pass the product's Id; the product opens on the page of the store's type.
            OpenDetails = new Command(async (id) =>
            {
                var product = PromotionProducts.First(x => x.Id == (string)id);
                if (AppConstants.StoreType == Enums.StoreType.Store)
                    await Navigation.PushAsync(new ProductDetails(product));
                else
                    await Navigation.PushAsync(new Products.FoodDetails(product));
            });


            // A promotion without a product list leaves the collection empty.
            if (PromotionLine.ProductList != null)
            {
                var colIndex = 0;
                var rowIndex = 0;
                foreach (var prod in PromotionLine.ProductList)
                {
                    // Counts start from the cart, so products already added show their current
                    // quantity.
                    prod.CountInCart = ShoppingCart.Cart.FirstOrDefault(z => z.Id == prod.Id)?.CountInCart ?? 0;
                    prod.ImageAspect = (Aspect)Settings.AspectImages;
                    prod.ImageSource = Helpers.ImageHelper.GetImageSource(prod.ImageURI);
                    // Products 0, 1, 2 and 3 get columns 0, 1, 0, 1 and rows 0, 0, 1, 1. The row
                    // only grows after a product lands in column 1.
                    prod.ColIndex = colIndex % 2;
                    prod.RowIndex = rowIndex;
                    rowIndex += prod.ColIndex;
                    colIndex++;
                    PromotionProducts.Add(prod);
                }
            }


            InitializeComponent();

            BindingContext = PromotionLine;
            Title = promotion.Name;
        }
    }
}
