/*
 * Builds the cart page's controls in code and binds them to cart data and commands.
 */
using Plugin.FirebasePushNotification;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using System;

namespace QualaLin.Views
{

    public partial class ShoppingCartPage : ContentPage
    {
        private void InitializeComponent()
        {
            var priceConverter = new PriceFormatConverter();
            var activeColor = (Color)Application.Current.Resources["AppActiveColor"];

            var pageLayout = new StackLayout { BackgroundColor = Color.White };

            var inputPromoCodeButton = new Button
            {
                Text = "Вести промокод",
                Padding = new Thickness(10),
                Margin = new Thickness(10, 0),
                BackgroundColor = Color.White,
                TextColor = activeColor,
                BorderColor = activeColor,
                CornerRadius = 10,
                BorderWidth = 1
            };
            inputPromoCodeButton.SetBinding(Button.CommandProperty, new Binding("InputPromoCode"));

            var promoCodeLayout = new FlexLayout
            {
                JustifyContent = FlexJustify.SpaceBetween,
                IsVisible = false,
                Padding = new Thickness(10),
                BackgroundColor = Color.Azure
            };

            var promoCodeInfoLayout = new StackLayout { Orientation = StackOrientation.Horizontal };

            var promoCodeNameLabel = new Label
            {
                FontSize = 18,
                TextColor = Color.Black
            };
            promoCodeNameLabel.SetBinding(Label.TextProperty, new Binding("ShoppingCart.PromoCode", stringFormat: "Промокод: {0}", source: this));
            promoCodeInfoLayout.Children.Add(promoCodeNameLabel);

            var promoCodeValueLabel = new Label
            {
                FontSize = 18,
                TextColor = activeColor
            };
            promoCodeValueLabel.SetBinding(Label.TextProperty, new Binding("ShoppingCart.PromocodeValueDisplay", source: this));
            promoCodeInfoLayout.Children.Add(promoCodeValueLabel);

            promoCodeLayout.Children.Add(promoCodeInfoLayout);

            var removePromoCodeLabel = new Label
            {
                Text = "\uE801",
                WidthRequest = 30,
                Margin = new Thickness(0, 0, 10, 0),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.End,
                FontFamily = "Fontello",
                TextColor = activeColor,
                FontSize = 20,
                FontAttributes = FontAttributes.Bold
            };
            var removePromoCodeTap = new TapGestureRecognizer();
            removePromoCodeTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("RemovePromoCode"));
            removePromoCodeLabel.GestureRecognizers.Add(removePromoCodeTap);
            promoCodeLayout.Children.Add(removePromoCodeLabel);

            var headerLayout = new FlexLayout
            {
                JustifyContent = FlexJustify.SpaceBetween,
                Padding = new Thickness(10)
            };

            var titleLabel = new Label
            {
                Text = "Ваш заказ",
                FontSize = 28,
                TextColor = Color.Black
            };
            headerLayout.Children.Add(titleLabel);

            var clearCartLabel = new Label
            {
                Text = "\uE801",
                WidthRequest = 30,
                Margin = new Thickness(0, 0, 10, 0),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.End,
                FontFamily = "Fontello",
                TextColor = activeColor,
                FontSize = 22,
                FontAttributes = FontAttributes.Bold
            };
            var clearCartTap = new TapGestureRecognizer();
            clearCartTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("ClearShoppingCartCommand"));
            clearCartLabel.GestureRecognizers.Add(clearCartTap);
            headerLayout.Children.Add(clearCartLabel);

            var cartScrollView = new ScrollView();
            var cartItemsLayout = new StackLayout();
            cartItemsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("ShoppingCart.Cart", source: this));

            var cartItemTemplateLoader = new bd { root = this };
            var cartItemTemplate = new DataTemplate(cartItemTemplateLoader.LoadDataTemplate);
            cartItemTemplateLoader.parentValues = new object[] { cartItemTemplate, cartItemsLayout, cartScrollView, pageLayout, this };
            BindableLayout.SetItemTemplate(cartItemsLayout, cartItemTemplate);
            cartScrollView.Content = cartItemsLayout;

            var ordersNotAllowedSpan = new Span { Text = "В связи с большим объемом заказов приём заказов временно приостановлены" };

            var allowOrdersLabel = new Label
            {
                Margin = new Thickness(20),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                IsVisible = false,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = activeColor
            };
            var ordersNotAllowedText = new FormattedString();
            ordersNotAllowedText.Spans.Add(new Span { Text = "Уважаемые клиенты!" });
            ordersNotAllowedText.Spans.Add(new Span { Text = Environment.NewLine });
            ordersNotAllowedText.Spans.Add(ordersNotAllowedSpan);
            allowOrdersLabel.FormattedText = ordersNotAllowedText;

            var checkoutButton = new Button
            {
                FontFamily = "Fontello",
                FontSize = 16,
                Padding = new Thickness(10),
                Margin = new Thickness(10, 0, 10, 10),
                TextColor = Color.White,
                BackgroundColor = activeColor,
                CornerRadius = 10,
                BorderWidth = 1
            };
            checkoutButton.Clicked += ButtonCheckoutTheOrder_Clicked;
            checkoutButton.SetBinding(Button.TextProperty, new Binding("ShoppingCart.Summa", converter: priceConverter, stringFormat: "Оформить заказ на {0}", source: this));

            Resources = new ResourceDictionary { { "priceConverter", priceConverter } };

            pageLayout.Children.Add(inputPromoCodeButton);
            pageLayout.Children.Add(promoCodeLayout);
            pageLayout.Children.Add(headerLayout);
            pageLayout.Children.Add(cartScrollView);
            pageLayout.Children.Add(allowOrdersLabel);
            pageLayout.Children.Add(checkoutButton);

            INameScope nameScope = new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("shoppingCartPage", this);
            nameScope.RegisterName("InputPromoCodeButton", inputPromoCodeButton);
            nameScope.RegisterName("PromoCodeLabel", promoCodeLayout);
            nameScope.RegisterName("AllowOrdersLabel", allowOrdersLabel);
            nameScope.RegisterName("TxtWhenOrdersNotAllowed", ordersNotAllowedSpan);
            nameScope.RegisterName("BtnCheckoutOrder", checkoutButton);

            shoppingCartPage = this;
            InputPromoCodeButton = inputPromoCodeButton;
            PromoCodeLabel = promoCodeLayout;
            AllowOrdersLabel = allowOrdersLabel;
            TxtWhenOrdersNotAllowed = ordersNotAllowedSpan;
            BtnCheckoutOrder = checkoutButton;

            Content = pageLayout;
        }
    }
}
