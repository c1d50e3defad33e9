/*
 * Shows one product's detail page. It clones the passed product, takes its cart count and any
 * saved characteristic from the stored shopping cart, binds the clone to the UI and hides sections
 * that have no data. When the product has characteristics, it adds one button per characteristic.
 * A tap runs SelectCharacteristic, which updates the shown price and, if the product is already in
 * the cart, writes the choice back and saves the cart, while Btn_Clicked only recolors the
 * buttons. Ingredient changes arrive through a MessagingCenter message and recompute the product's
 * sum.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views.Products
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FoodDetails : ContentPage
    {
        public ShoppingCartViewModel ShoppingCart { get; set; }
        public ProductViewModel Product { get; set; }
        public Command SelectCharacteristic { get; set; }

        public FoodDetails(ProductViewModel product)
        {
            // The tapped button passes its Characteristic as the parameter. ShoppingCart and
            // Product are read only when the command runs, so they are already set by then.
            SelectCharacteristic = new Command((characteristic) =>
            {
                var selectedCharacteristic = characteristic as Characteristic;
                Product.PriceDisplay = selectedCharacteristic.Price;
                Product.CountInCart = Product.CountInCart;
                Product.SelectedCharacteristic = selectedCharacteristic;

                // Only a product already in the cart (matched by Id) has its cart entry updated
                // and the cart persisted. Otherwise the choice stays on this page's copy.
                if (ShoppingCart.Cart.Any(z => z.Id == Product.Id))
                {
                    var cartProduct = ShoppingCart.Cart.FirstOrDefault(z => z.Id == Product.Id);
                    cartProduct.SelectedCharacteristic = selectedCharacteristic;
                    cartProduct.Price = Product.Price;
                    AppStorage.SaveShoppingCart(Application.Current);
                }
            });

            // Registered with this page as subscriber. A ShoppingCartViewModel sending
            // "CHANGED_INGREDIENTS" replaces the selected ingredients and recomputes the sum.
            MessagingCenter.Subscribe<ShoppingCartViewModel, List<Ingredient>>(this, "CHANGED_INGREDIENTS", (page, ingredients) =>
            {
                this.Product.SelectedIngredients = ingredients;
                this.Product.UpdateSumma();
            });

            ShoppingCart = AppStorage.GetShoppingCart(Application.Current);
            // Works on a clone so edits made on this page do not change the caller's product
            // object.
            Product = (ProductViewModel)product.Clone();
            // A product that is not in the cart gets a count of 0.
            Product.CountInCart = ShoppingCart.Cart.FirstOrDefault(z => z.Id == Product.Id)?.CountInCart ?? 0;
            Product.ImageSource = ImageHelper.GetImageSource(Product.ImageURI);

            InitializeComponent();
            BindingContext = Product;

            // Without a discount, LabelPrice is hidden.
            if (product.Discount == 0)
            {
                LabelPrice.IsVisible = false;
            }

            if (String.IsNullOrEmpty(product.Description))
            {
                LabelDescription.IsVisible = LabelDescriptionLine.IsVisible = false;
            }

            if (product.Specifications == null || product.Specifications.Count == 0)
            {
                LabelSpecifications.IsVisible = LabelSpecificationsLine.IsVisible = false;
            }

            if (Product.Characteristics.Count > 0)
            {
                StackCharacteristics.IsVisible = true;
                // A product already in the cart takes back the price and characteristic saved with
                // its cart entry.
                if (Product.IsProductInCart)
                {
                    var cartProduct = ShoppingCart.Cart.FirstOrDefault(x => x.Id == Product.Id);

                    Product.Price = cartProduct.Price;
                    Product.SelectedCharacteristic = cartProduct.SelectedCharacteristic;
                    Product.CountInCart = Product.CountInCart;
                }
                else
                {
                    // Otherwise the cheapest characteristic's price is used as the default.
                    Product.Price = Product.Characteristics.Min(x => x.Price);
                }

                // The price passed here decides which buttons start highlighted.
                AppendCharacteristics(Product.Characteristics, Product.Price);
            }
        }

        private void AppendCharacteristics(ObservableCollection<Characteristic> characteristics, decimal minPriceValue)
        {
            foreach (var characteristic in characteristics)
            {
                // Selection is matched by price, so equal prices highlight several buttons. For
                // example, prices 300, 300 and 450 with a current price of 300 highlight the first
                // two.
                var isSelected = minPriceValue == characteristic.Price;
                var btn = new Button
                {
                    Text = characteristic.Name,
                    BackgroundColor = isSelected ? Color.FromHex("D50004") : Color.White,
                    BorderColor = Color.FromHex("D50004"),
                    BorderWidth = 1,
                    Padding = new Thickness(10, 0),
                    Margin = new Thickness(10, 10, 10, 10),
                    TextColor = isSelected ? Color.White : Color.FromHex("D50004"),
                    Command = SelectCharacteristic,
                    CommandParameter = characteristic
                };

                // Clicked runs together with the Command and handles only the colors.
                btn.Clicked += 
                    (sender, e) => Btn_Clicked(sender, e);

                this.StackCharacteristics.Children.Add(btn);
            }
        }

        private void Btn_Clicked(object sender, EventArgs e)
        {
            var button = (Button)sender;
            // Every child of StackCharacteristics is cast to Button and reset before the tapped
            // one is highlighted.
            foreach (var child in StackCharacteristics.Children)
            {
                ((Button)child).BackgroundColor = Color.White;
                ((Button)child).TextColor = Color.FromHex("D50004");
            }
            button.BackgroundColor = Color.FromHex("D50004");
            button.TextColor = Color.White;
        }

        async void OpenShoppingCartPage_OnTapped(object sender, EventArgs e)
        {
            // With an empty cart the tap does nothing.
            if (ShoppingCart.Cart.Count == 0)
                return;

            await Navigation.PushAsync(new ShoppingCartPage());
        }
    }
}
