/*
 * Holds the cart page's named elements and bd, whose LoadDataTemplate builds one cart line's views
 * in code. Each view binds by path to properties of the line's binding context, the cart item. The
 * picture and quantity taps bind their commands to paths on root, the page, and pass the line's
 * own binding context as the parameter. Because of this, root has to be set before
 * LoadDataTemplate runs.
 */
using Xamarin.Forms;

namespace QualaLin.Views
{
    /// <summary>
    /// The named elements of the cart page that ShoppingCartPage.Layout builds in code, and its cart
    /// line template.
    /// </summary>
    public partial class ShoppingCartPage
    {
        #region Named elements

        private ShoppingCartPage shoppingCartPage;
        private Button InputPromoCodeButton;
        private FlexLayout PromoCodeLabel;
        private Label AllowOrdersLabel;
        private Span TxtWhenOrdersNotAllowed;
        private Button BtnCheckoutOrder;

        #endregion

        #region Cart line template

        /// <summary>
        /// One cart line: picture (opens the product), name, prices, add-ons total and the
        /// quantity buttons, which call the page's cart commands with the line's product.
        /// </summary>
        private sealed class bd
        {
            /// <summary>
            /// The template and the elements around it, innermost first, ending with the page.
            /// </summary>
            internal object[] parentValues;
            /// <summary>
            /// Source of every tap's command binding; Tap reads it while LoadDataTemplate runs, so
            /// it must already be assigned.
            /// </summary>
            internal ShoppingCartPage root;

            internal object LoadDataTemplate()
            {
                // One converter instance formats all three price bindings of the line: Price,
                // PriceWithDiscounts and SummaOfIngredients.
                var priceConverter = new PriceFormatConverter();
                // The colour is read once per line and shared by the discounted price, unit,
                // add-ons text and counter background.
                var activeColor = (Color)Application.Current.Resources["AppActiveColor"];

                var image = new Image();
                image.SetBinding(Image.SourceProperty, "ImageSource");
                image.SetBinding(Image.AspectProperty, "ImageAspect");
                // Tapping the picture runs the page's OpenProductPage command with this line's
                // cart item as the parameter.
                image.GestureRecognizers.Add(Tap("OpenProductPage"));
                var imageFrame = new Frame
                {
                    HasShadow = false,
                    CornerRadius = 7,
                    Padding = new Thickness(1),
                    WidthRequest = 200,
                    HeightRequest = 100,
                    BorderColor = Color.FromHex("#cccccc"),
                    Content = image
                };
                // The basis is relative, so the picture takes a third of the row's width and the
                // details column at 734 takes the other two thirds.
                FlexLayout.SetBasis(imageFrame, new FlexBasis(0.33333f, true));

                var nameLabel = new Label { FontSize = 18, TextColor = Color.Black, MaxLines = 2 };
                nameLabel.SetBinding(Label.TextProperty, "DisplayName");

                var priceLabel = new Label
                {
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = new Thickness(0, 0, 5, 0),
                    FontSize = 18,
                    FontFamily = "Fontello",
                    TextDecorations = TextDecorations.Strikethrough,
                    TextColor = Color.FromHex("#cccccc")
                };
                // The struck-through full price is shown only while IsAnyDiscount is true; the
                // discounted price beside it is always visible.
                priceLabel.SetBinding(Label.TextProperty, new Binding("Price", converter: priceConverter));
                priceLabel.SetBinding(VisualElement.IsVisibleProperty, "IsAnyDiscount");
                var discountPriceLabel = new Label { VerticalTextAlignment = TextAlignment.Center, FontSize = 24, FontFamily = "Fontello", TextColor = activeColor };
                discountPriceLabel.SetBinding(Label.TextProperty, new Binding("PriceWithDiscounts", converter: priceConverter));
                var unitLabel = new Label { VerticalTextAlignment = TextAlignment.Center, FontSize = 24, Text = "за шт", FontFamily = "Fontello", TextColor = activeColor };
                // The unit text defaults to "за шт"; this trigger swaps it to "за кг" while
                // IsByPiece is false, and the default returns when IsByPiece becomes true.
                var byWeight = new DataTrigger(typeof(Label)) { Binding = new Binding("IsByPiece"), Value = false };
                byWeight.Setters.Add(new Setter { Property = Label.TextProperty, Value = "за кг" });
                unitLabel.Triggers.Add(byWeight);
                var pricesRow = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 0, 0, 7) };
                pricesRow.Children.Add(priceLabel);
                pricesRow.Children.Add(discountPriceLabel);
                pricesRow.Children.Add(unitLabel);

                var addonsSumLabel = new Label { VerticalTextAlignment = TextAlignment.Center, FontSize = 16, FontFamily = "Fontello", TextColor = activeColor };
                addonsSumLabel.SetBinding(Label.TextProperty, new Binding("SummaOfIngredients", converter: priceConverter));
                var addonsRow = new StackLayout { Orientation = StackOrientation.Horizontal, Margin = new Thickness(0, 0, 0, 7) };
                // Hides the whole add-ons row, label and sum, while SummaOfIngredients equals
                // decimal zero. A line without add-ons then shows only name, prices and counter.
                var noAddons = new DataTrigger(typeof(StackLayout)) { Binding = new Binding("SummaOfIngredients"), Value = 0m };
                noAddons.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = false });
                addonsRow.Triggers.Add(noAddons);
                addonsRow.Children.Add(new Label { VerticalTextAlignment = TextAlignment.Center, Text = "дополнительно: ", FontSize = 16, FontFamily = "Fontello", TextColor = activeColor });
                addonsRow.Children.Add(addonsSumLabel);

                var minusLabel = new Label { Text = "–", FontSize = 20, TextColor = Color.White, Padding = new Thickness(15, 5) };
                // Minus runs the page's ShoppingCart.Delete command and plus runs
                // ShoppingCart.Add, both with this line's item. The count between them comes from
                // CountInCartDisplay, not from the taps themselves.
                minusLabel.GestureRecognizers.Add(Tap("ShoppingCart.Delete"));
                var countLabel = new Label { FontSize = 16, VerticalTextAlignment = TextAlignment.Center, TextColor = Color.White, Padding = new Thickness(0, 5) };
                countLabel.SetBinding(Label.TextProperty, "CountInCartDisplay");
                var plusLabel = new Label { Text = "+", FontSize = 20, TextColor = Color.White, Padding = new Thickness(15, 5) };
                plusLabel.GestureRecognizers.Add(Tap("ShoppingCart.Add"));
                var counter = new FlexLayout { JustifyContent = FlexJustify.SpaceBetween, BackgroundColor = activeColor };
                counter.Children.Add(minusLabel);
                counter.Children.Add(countLabel);
                counter.Children.Add(plusLabel);
                // End justification pushes the counter frame to the right edge of the details
                // column.
                var counterRow = new FlexLayout { JustifyContent = FlexJustify.End, Margin = new Thickness(0, 0, 0, 7) };
                // Clipping to the frame's rounded 10-unit corners keeps the counter's coloured
                // background from drawing square corners.
                counterRow.Children.Add(new Frame
                {
                    IsClippedToBounds = true,
                    CornerRadius = 10,
                    Padding = new Thickness(0),
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Content = counter
                });

                var details = new StackLayout { Padding = new Thickness(15, 0, 0, 0) };
                FlexLayout.SetBasis(details, new FlexBasis(0.66666f, true));
                details.Children.Add(nameLabel);
                details.Children.Add(pricesRow);
                details.Children.Add(addonsRow);
                details.Children.Add(counterRow);

                // The row places the picture frame and the details column side by side, using the
                // bases set on each.
                var line = new FlexLayout { Padding = new Thickness(10) };
                line.Children.Add(imageFrame);
                line.Children.Add(details);

                var item = new StackLayout();
                item.Children.Add(line);
                // The one-unit-high grey box under each line separates it from the next cart line.
                item.Children.Add(new BoxView { HeightRequest = 1, BackgroundColor = Color.FromHex("#eeeeee") });
                return item;
            }

            /// <summary>
            /// A tap that runs the page's command at the path with the line's product.
            /// </summary>
            TapGestureRecognizer Tap(string commandPath)
            {
                var tap = new TapGestureRecognizer();
                // The command path is resolved on root. For example, "ShoppingCart.Add" reads the
                // page's ShoppingCart property and then that object's Add command.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: root));
                // The path "." with no source binds to the recognizer's own binding context. It
                // inherits that context from the view it is attached to, so the parameter is the
                // line's cart item.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                return tap;
            }
        }

        #endregion
    }
}
