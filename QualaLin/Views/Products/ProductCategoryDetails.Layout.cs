/*
 * Builds the category page in code: a title bar with the parent category name and a cart icon, a
 * running spinner, and an empty-catalog message and subcategory views that both start hidden.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace QualaLin.Views.Products
{
    public partial class ProductCategoryDetails : ContentPage
    {
        private Label BtnShoppingCart;
        private ActivityIndicator activityIndicator;
        private Label NoContentMessage;
        /// <summary>
        /// Wraps the horizontal subcategory buttons and the vertical subcategory list, both bound
        /// to viewModel.SubCats.
        /// </summary>
        private StackLayout StackContent;
        private ScrollView CategoryButtonScroll;
        private StackLayout category_buttons;
        private ScrollView CategoriesScroll;
        private StackLayout CategoriesList;

        public ProductCategoryDetails()
        {
            InitializeComponent();            
        }

        private void InitializeComponent()
        {
            INameScope nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("productCategoryDetails", this);

            Resources = new ResourceDictionary
            {
                { "priceConverter", new PriceFormatConverter() }
            };

            var titleView = new FlexLayout
            {
                JustifyContent = FlexJustify.SpaceBetween,
                Direction = FlexDirection.Row
            };

            var titleLabel = new Label
            {
                TextColor = Color.Black,
                FontSize = 20,
                MaxLines = 1
            };
            titleLabel.SetBinding(Label.TextProperty, new Binding("ParentCategory.Name", source: this));
            titleView.Children.Add(titleLabel);

            BtnShoppingCart = new Label
            {
                TextColor = (Color)Application.Current.Resources["AppActiveColor"],
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "\uE800",
                Margin = new Thickness(0, 0, 0, 0),
                FontSize = 28,
                FontFamily = "Fontello",
                WidthRequest = 24,
                HeightRequest = 24
            };
            BtnShoppingCart.SetBinding(VisualElement.IsVisibleProperty, new Binding("ShoppingCart.CartHasItems", source: this));
            FlexLayout.SetAlignSelf(BtnShoppingCart, FlexAlignSelf.Center);
            FlexLayout.SetBasis(BtnShoppingCart, new FlexBasis(0.2f, true));
            var cartTap = new TapGestureRecognizer();
            cartTap.Tapped += OpenShoppingCartPage_OnTapped;
            BtnShoppingCart.GestureRecognizers.Add(cartTap);
            titleView.Children.Add(BtnShoppingCart);

            NavigationPage.SetTitleView(this, titleView);

            var root = new StackLayout();

            activityIndicator = new ActivityIndicator
            {
                IsRunning = true,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Color = Color.Red,
                WidthRequest = 50,
                HeightRequest = 50
            };
            root.Children.Add(activityIndicator);

            var noContentText = new FormattedString();
            noContentText.Spans.Add(new Span { Text = "Увы. Пока продуктов" });
            noContentText.Spans.Add(new Span { Text = Environment.NewLine });
            noContentText.Spans.Add(new Span { Text = "в данном каталоге нет." });
            noContentText.Spans.Add(new Span { Text = Environment.NewLine });
            noContentText.Spans.Add(new Span { Text = "Но мы обещаем, что они" });
            noContentText.Spans.Add(new Span { Text = Environment.NewLine });
            noContentText.Spans.Add(new Span { Text = "обязательно будут!" });

            NoContentMessage = new Label
            {
                IsVisible = false,
                Margin = new Thickness(10, 0),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                TextColor = Color.FromHex("#CCCCCC"),
                FontSize = 18,
                FormattedText = noContentText
            };
            root.Children.Add(NoContentMessage);

            StackContent = new StackLayout
            {
                IsVisible = false
            };

            CategoryButtonScroll = new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                Padding = new Thickness(10),
                BackgroundColor = Color.White
            };

            category_buttons = new StackLayout
            {
                BackgroundColor = Color.White,
                Orientation = StackOrientation.Horizontal
            };
            category_buttons.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("viewModel.SubCats", source: this));
            BindableLayout.SetItemTemplate(category_buttons, new DataTemplate(LoadCategoryButtonTemplate));
            CategoryButtonScroll.Content = category_buttons;
            StackContent.Children.Add(CategoryButtonScroll);

            StackContent.Children.Add(new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = Color.FromHex("#EEEEEE")
            });

            CategoriesScroll = new ScrollView();

            CategoriesList = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };
            CategoriesList.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("viewModel.SubCats", source: this));
            BindableLayout.SetItemTemplate(CategoriesList, new DataTemplate(LoadCategoryTemplate));
            CategoriesScroll.Content = CategoriesList;
            StackContent.Children.Add(CategoriesScroll);

            root.Children.Add(StackContent);

            Content = root;
        }
        
    }
}
