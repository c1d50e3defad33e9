using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

#pragma warning disable 1591

namespace QualaLin.Views.Products {

    public partial class FoodDetails : ContentPage {

        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            var priceConverter = new PriceFormatConverter();
            var resources = new ResourceDictionary();
            resources.Add("priceConverter", priceConverter);
            Resources = resources;

            var appActiveColor = (Color)Application.Current.Resources["AppActiveColor"];
            var lineColor = new Color(0.9333333373069763D, 0.9333333373069763D, 0.9333333373069763D, 1D);

            foodDetails = this;

            // Title bar
            var titleLabel = new Label {
                TextColor = Color.Black,
                FontSize = 20,
                MaxLines = 1
            };
            titleLabel.SetBinding(Label.TextProperty, new Binding("Product.Name", source: this));

            BtnShoppingCart = new Label {
                TextColor = appActiveColor,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "\uE800",
                Margin = new Thickness(0, 0, 0, 0),
                FontSize = 28,
                FontFamily = "Fontello",
                WidthRequest = 24D,
                HeightRequest = 24D
            };
            BtnShoppingCart.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShoppingCart.CartHasItems", source: this));
            FlexLayout.SetAlignSelf(BtnShoppingCart, FlexAlignSelf.Center);
            FlexLayout.SetBasis(BtnShoppingCart, new FlexBasis(0.2f, true));
            var cartTap = new TapGestureRecognizer();
            cartTap.Tapped += OpenShoppingCartPage_OnTapped;
            BtnShoppingCart.GestureRecognizers.Add(cartTap);

            var titleView = new FlexLayout {
                JustifyContent = FlexJustify.SpaceBetween,
                Direction = FlexDirection.Row
            };
            titleView.Children.Add(titleLabel);
            titleView.Children.Add(BtnShoppingCart);
            NavigationPage.SetTitleView(this, titleView);

            // Image
            var image = new Image {
                Margin = new Thickness(10),
                Aspect = Aspect.AspectFit
            };
            image.SetBinding(Image.SourceProperty, "ImageSource");
            var imageFrame = new Frame {
                BorderColor = Color.Transparent,
                Content = image
            };

            // Name and prices
            var nameLabel = new Label {
                FontSize = 21,
                TextColor = Color.Black,
                Margin = new Thickness(0, 0, 0, 10)
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");

            LabelPrice = new Label {
                Margin = new Thickness(0, 0, 10, 0),
                FontFamily = "Fontello",
                FontSize = 17,
                TextDecorations = TextDecorations.Strikethrough,
                TextColor = new Color(0.45098039507865906D, 0.47058823704719543D, 0.51372551918029785D, 1D)
            };
            LabelPrice.SetBinding(Label.TextProperty, new Binding("Price", converter: priceConverter));

            LabelPriceWithDiscounts = new Label {
                FontFamily = "Fontello",
                FontSize = 24,
                TextColor = appActiveColor
            };
            LabelPriceWithDiscounts.SetBinding(Label.TextProperty, new Binding("PriceWithDiscounts", converter: priceConverter));

            var namePriceStack = new StackLayout {
                Padding = new Thickness(20, 0),
                Margin = new Thickness(0, 0, 0, 10)
            };
            namePriceStack.Children.Add(nameLabel);
            namePriceStack.Children.Add(LabelPrice);
            namePriceStack.Children.Add(LabelPriceWithDiscounts);

            StackCharacteristics = new FlexLayout {
                Direction = FlexDirection.Row,
                AlignItems = FlexAlignItems.Center,
                JustifyContent = FlexJustify.SpaceAround,
                Wrap = FlexWrap.Wrap,
                IsVisible = false
            };

            var characteristicsLine = new BoxView {
                HeightRequest = 1D,
                BackgroundColor = lineColor,
                Margin = new Thickness(0D, 10)
            };

            // Description
            var descriptionHeader = new Label {
                Text = "Описание",
                FontSize = 20,
                TextColor = Color.Black
            };
            var descriptionText = new Label {
                FontSize = 16,
                TextColor = new Color(0.14509804546833038D, 0.14509804546833038D, 0.14509804546833038D, 1D)
            };
            descriptionText.SetBinding(Label.TextProperty, "Description");

            LabelDescription = new StackLayout {
                Padding = new Thickness(20, 0)
            };
            LabelDescription.Children.Add(descriptionHeader);
            LabelDescription.Children.Add(descriptionText);

            LabelDescriptionLine = new BoxView {
                HeightRequest = 1D,
                BackgroundColor = lineColor,
                Margin = new Thickness(0D, 10)
            };

            // Add-ons
            AddonsWrapper = new StackLayout {
                Spacing = 0D
            };
            AddonsWrapper.SetBinding(VisualElement.IsVisibleProperty, new Binding("Product.ShowAddons", source: this));

            var addonsHeader = new Label {
                Padding = new Thickness(20, 0),
                Text = "Дополнительно",
                FontSize = 20,
                TextColor = Color.Black
            };
            AddonsWrapper.Children.Add(addonsHeader);

            var ingredientItems = new StackLayout();
            ingredientItems.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Product.Ingredients", source: this));
            var ingredientsFrame = new Frame {
                BorderColor = new Color(0.88235294818878174D, 0.88235294818878174D, 0.88235294818878174D, 1D),
                Margin = new Thickness(20, 10)
            };

            AddonsLine = new BoxView {
                HeightRequest = 1D,
                BackgroundColor = lineColor,
                Margin = new Thickness(0D, 10)
            };

            // Specifications
            LabelSpecifications = new Label {
                Text = "Характеристики",
                FontSize = 20,
                TextColor = Color.Black,
                Padding = new Thickness(20, 0)
            };

            ProductSpecificationCategories = new StackLayout();
            ProductSpecificationCategories.SetBinding(BindableLayout.ItemsSourceProperty, "Specifications");

            LabelSpecificationsLine = new BoxView {
                HeightRequest = 1D,
                BackgroundColor = lineColor,
                Margin = new Thickness(0D, 10)
            };

            var detailsStack = new StackLayout {
                Orientation = StackOrientation.Vertical
            };
            var contentStack = new StackLayout {
                BackgroundColor = Color.White
            };
            var scrollView = new ScrollView();
            var pageLayout = new StackLayout {
                Spacing = 0D
            };

            var ingredientsDataTemplate = new DataTemplate();
            var ingredientItemTemplate = new IngredientItemTemplate {
                parentValues = new object[] {
                    ingredientsDataTemplate,
                    ingredientItems,
                    ingredientsFrame,
                    AddonsWrapper,
                    detailsStack,
                    contentStack,
                    scrollView,
                    pageLayout,
                    this
                },
                root = this
            };
            ((IDataTemplate)ingredientsDataTemplate).LoadTemplate = ingredientItemTemplate.LoadDataTemplate;
            BindableLayout.SetItemTemplate(ingredientItems, ingredientsDataTemplate);
            ingredientsFrame.Content = ingredientItems;
            AddonsWrapper.Children.Add(ingredientsFrame);
            AddonsWrapper.Children.Add(AddonsLine);

            var specificationsDataTemplate = new DataTemplate();
            var specificationItemTemplate = new SpecificationItemTemplate {
                parentValues = new object[] {
                    specificationsDataTemplate,
                    ProductSpecificationCategories,
                    detailsStack,
                    contentStack,
                    scrollView,
                    pageLayout,
                    this
                },
                root = this
            };
            ((IDataTemplate)specificationsDataTemplate).LoadTemplate = specificationItemTemplate.LoadDataTemplate;
            BindableLayout.SetItemTemplate(ProductSpecificationCategories, specificationsDataTemplate);

            detailsStack.Children.Add(namePriceStack);
            detailsStack.Children.Add(StackCharacteristics);
            detailsStack.Children.Add(characteristicsLine);
            detailsStack.Children.Add(LabelDescription);
            detailsStack.Children.Add(LabelDescriptionLine);
            detailsStack.Children.Add(AddonsWrapper);
            detailsStack.Children.Add(LabelSpecifications);
            detailsStack.Children.Add(ProductSpecificationCategories);
            detailsStack.Children.Add(LabelSpecificationsLine);

            contentStack.Children.Add(imageFrame);
            contentStack.Children.Add(detailsStack);
            scrollView.Content = contentStack;
            pageLayout.Children.Add(scrollView);

            // Bottom bar with total and cart counter
            var bottomLine = new BoxView {
                HeightRequest = 1D,
                BackgroundColor = lineColor,
                Margin = new Thickness(0)
            };

            var totalLabel = new Label {
                FontSize = 20,
                FontFamily = "Fontello",
                TextColor = new Color(0.13333334028720856D, 0.13333334028720856D, 0.13333334028720856D, 1D)
            };
            FlexLayout.SetBasis(totalLabel, new FlexBasis(0.5f, true));
            totalLabel.SetBinding(Label.TextProperty, new Binding("TotalPriceWithDiscounts", converter: priceConverter, stringFormat: "Итого: {0}"));

            var decreaseLabel = new Label {
                Text = "–",
                FontSize = 20,
                TextColor = Color.White,
                Padding = new Thickness(15, 5)
            };
            var decreaseTap = new TapGestureRecognizer();
            decreaseTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShoppingCart.Delete", source: this));
            decreaseTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            decreaseLabel.GestureRecognizers.Add(decreaseTap);

            var countLabel = new Label {
                FontSize = 16,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
                Padding = new Thickness(0, 5)
            };
            countLabel.SetBinding(Label.TextProperty, "CountInCartDisplay");

            var increaseLabel = new Label {
                Text = "+",
                FontSize = 20,
                TextColor = Color.White,
                Padding = new Thickness(15, 5)
            };
            var increaseTap = new TapGestureRecognizer();
            increaseTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ShoppingCart.Add", source: this));
            increaseTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            increaseLabel.GestureRecognizers.Add(increaseTap);

            var counterRow = new FlexLayout {
                JustifyContent = FlexJustify.SpaceBetween,
                BackgroundColor = appActiveColor
            };
            counterRow.Children.Add(decreaseLabel);
            counterRow.Children.Add(countLabel);
            counterRow.Children.Add(increaseLabel);

            var counterFrame = new Frame {
                CornerRadius = 50f,
                Padding = new Thickness(0),
                Margin = new Thickness(7, 0, 7, 7),
                Content = counterRow
            };

            var counterWrapper = new StackLayout();
            FlexLayout.SetBasis(counterWrapper, new FlexBasis(0.5f, true));
            counterWrapper.Children.Add(counterFrame);

            var totalRow = new FlexLayout {
                JustifyContent = FlexJustify.SpaceBetween,
                Padding = new Thickness(20, 10),
                AlignItems = FlexAlignItems.Center
            };
            totalRow.Children.Add(totalLabel);
            totalRow.Children.Add(counterWrapper);

            var bottomBar = new StackLayout {
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            bottomBar.Children.Add(bottomLine);
            bottomBar.Children.Add(totalRow);
            pageLayout.Children.Add(bottomBar);

            // Names
            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            RegisterElementName(nameScope, "foodDetails", this);
            RegisterElementName(nameScope, "BtnShoppingCart", BtnShoppingCart);
            RegisterElementName(nameScope, "LabelPrice", LabelPrice);
            RegisterElementName(nameScope, "LabelPriceWithDiscounts", LabelPriceWithDiscounts);
            RegisterElementName(nameScope, "StackCharacteristics", StackCharacteristics);
            RegisterElementName(nameScope, "LabelDescription", LabelDescription);
            RegisterElementName(nameScope, "LabelDescriptionLine", LabelDescriptionLine);
            RegisterElementName(nameScope, "AddonsWrapper", AddonsWrapper);
            RegisterElementName(nameScope, "AddonsLine", AddonsLine);
            RegisterElementName(nameScope, "LabelSpecifications", LabelSpecifications);
            RegisterElementName(nameScope, "ProductSpecificationCategories", ProductSpecificationCategories);
            RegisterElementName(nameScope, "LabelSpecificationsLine", LabelSpecificationsLine);

            Content = pageLayout;
        }

        private static void RegisterElementName(INameScope nameScope, string name, Element element) {
            nameScope.RegisterName(name, element);
            if (element.StyleId == null) {
                element.StyleId = name;
            }
        }
    }
}
