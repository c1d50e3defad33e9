/*
 * Builds in code the item template for a product category page, turning each product item into a
 * rounded card with an image, a name, a price with its unit, and a cart control. Every display
 * value and the card's grid row and column are bound to the item itself. Every tap is bound to a
 * command reached by path from the element named productCategoryDetails, with the item as the
 * parameter. Colors and the price converter are looked up in the page's resources, then the
 * application's. Data triggers switch the unit text and swap the cart icon for a quantity counter.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace QualaLin.Views.Products
{
    public partial class ProductCategoryDetails : ContentPage
    {
        private DataTemplate CreateProductTemplate()
        {
            // The factory overload calls CreateProductCard for each card the template produces, so
            // every item gets its own view tree and its own gesture recognizers.
            return new DataTemplate(CreateProductCard);
        }

        private View CreateProductCard()
        {
            var lightGray = Color.FromRgb(204, 204, 204);
            // AppActiveColor must exist in page or application resources, because FindResource
            // returns null otherwise and the cast unboxes into a Color struct.
            var activeColor = (Color)FindResource("AppActiveColor");

            var card = new Frame
            {
                BorderColor = lightGray,
                Padding = new Thickness(0),
                Margin = new Thickness(5),
                HasShadow = false,
                CornerRadius = 10
            };
            // These attached properties only place the card when its parent is a Grid, using the
            // item's ColIndex and RowIndex.
            card.SetBinding(Grid.ColumnProperty, "ColIndex");
            card.SetBinding(Grid.RowProperty, "RowIndex");

            var content = new StackLayout { Spacing = 0 };

            var image = new Image
            {
                HeightRequest = 150,
                Margin = new Thickness(0),
                Aspect = Aspect.AspectFit
            };
            image.SetBinding(Image.SourceProperty, "ImageSource");
            // The image, name label and bottom panel each get a separate recognizer from
            // CreateTap, all bound to the same OpenDetails command.
            image.GestureRecognizers.Add(CreateTap("OpenDetails"));

            var imageFrame = new Frame
            {
                HeightRequest = 150,
                BorderColor = Color.Transparent,
                Padding = new Thickness(0),
                HasShadow = false,
                Margin = new Thickness(3),
                Content = image
            };
            content.Children.Add(imageFrame);

            content.Children.Add(new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = lightGray,
                Margin = new Thickness(0, 0, 0, 10)
            });

            var nameLabel = new Label
            {
                TextColor = Color.FromRgb(34, 34, 34),
                Padding = new Thickness(10, 0)
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.GestureRecognizers.Add(CreateTap("OpenDetails"));
            content.Children.Add(nameLabel);

            // EndAndExpand pushes this panel to the bottom of the card, so price rows line up even
            // when names wrap to different heights.
            var bottomPanel = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 60
            };
            bottomPanel.GestureRecognizers.Add(CreateTap("OpenDetails"));

            var pricePanel = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(15, 0, 0, 10)
            };

            var priceLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                FontFamily = "Fontello",
                TextColor = activeColor,
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center
            };
            // A missing priceConverter resource leaves the converter null, so the raw
            // PriceWithDiscounts value is shown.
            priceLabel.SetBinding(Label.TextProperty, new Binding("PriceWithDiscounts", converter: (IValueConverter)FindResource("priceConverter")));
            pricePanel.Children.Add(priceLabel);

            var unitLabel = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Text = "за шт",
                TextColor = activeColor,
                FontSize = 17,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The trigger fires only when IsByPiece equals false, so a true or null value keeps
            // the default "за шт" text and false switches it to "за кг".
            var byWeightTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsByPiece"),
                Value = false
            };
            byWeightTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = "за кг" });
            unitLabel.Triggers.Add(byWeightTrigger);
            pricePanel.Children.Add(unitLabel);

            bottomPanel.Children.Add(pricePanel);

            var cartIcon = new Label
            {
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 15, 10),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = activeColor,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "\uE800",
                FontSize = 28,
                FontFamily = "Fontello"
            };
            cartIcon.GestureRecognizers.Add(CreateTap("AddProductToCart"));
            // The icon hides while IsProductInCart is true, and counterFrame binds its visibility
            // to the same property, so with a boolean value exactly one of the two is shown.
            var inCartTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsProductInCart"),
                Value = true
            };
            inCartTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
            cartIcon.Triggers.Add(inCartTrigger);
            bottomPanel.Children.Add(cartIcon);

            content.Children.Add(bottomPanel);

            // Clipping is needed so the colored FlexLayout inside follows the frame's rounded
            // corners instead of drawing square ones.
            var counterFrame = new Frame
            {
                IsClippedToBounds = true,
                CornerRadius = 10,
                Padding = new Thickness(0),
                Margin = new Thickness(7, 0, 7, 7),
                HasShadow = false
            };
            counterFrame.SetBinding(VisualElement.IsVisibleProperty, "IsProductInCart");

            // SpaceBetween puts the minus label at the left edge, the count in the middle and the
            // plus label at the right.
            var counterPanel = new FlexLayout
            {
                JustifyContent = FlexJustify.SpaceBetween,
                BackgroundColor = activeColor
            };

            var minusLabel = new Label
            {
                Text = "–",
                FontSize = 20,
                TextColor = Color.White,
                Padding = new Thickness(15, 5)
            };
            // The dotted path resolves to the Delete member of ShoppingCart on the named element,
            // receiving the product as parameter; the plus label does the same with Add.
            minusLabel.GestureRecognizers.Add(CreateTap("ShoppingCart.Delete"));
            counterPanel.Children.Add(minusLabel);

            var countLabel = new Label
            {
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
                Padding = new Thickness(0, 5)
            };
            countLabel.SetBinding(Label.TextProperty, "CountInCartDisplay");
            counterPanel.Children.Add(countLabel);

            var plusLabel = new Label
            {
                Text = "+",
                FontSize = 20,
                TextColor = Color.White,
                Padding = new Thickness(15, 5)
            };
            plusLabel.GestureRecognizers.Add(CreateTap("ShoppingCart.Add"));
            counterPanel.Children.Add(plusLabel);

            counterFrame.Content = counterPanel;
            content.Children.Add(counterFrame);

            card.Content = content;
            return card;
        }

        private TapGestureRecognizer CreateTap(string commandPath)
        {
            var tap = new TapGestureRecognizer();
            // The source element is looked up by name when each card is built, so commands are
            // bound to that element rather than to the item the card is bound to.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: FindByName("productCategoryDetails")));
            // The "." path binds the parameter to the card's whole binding context, which is the
            // product item.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            return tap;
        }

        private object FindResource(string key)
        {
            // Page resources are searched first, so a page entry hides an application entry with
            // the same key; a key absent from both yields null.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
