/*
 * Builds the checkout page in code, binding its fields, options and totals to page properties and
 * commands.
 */
using System.Reflection;
using QualaLin.CustomComponents;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QualaLin.Views
{
    public partial class CheckoutOrder
    {
        /// <summary>
        /// Hands off to __InitComponentRuntime when a resource loader or XAML file provider
        /// supplies content; otherwise it builds the tree here and registers the named elements in
        /// the page's name scope.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent()
        {
            if (ResourceLoader.IsEnabled)
            {
                var resourceQuery = new ResourceLoader.ResourceLoadingQuery();
                resourceQuery.AssemblyName = typeof(CheckoutOrder).GetTypeInfo().Assembly.GetName();
                resourceQuery.ResourcePath = "Views/Checkout/CheckoutOrder.xaml";
                resourceQuery.Instance = this;
                if (ResourceLoader.CanProvideContentFor(resourceQuery))
                {
                    __InitComponentRuntime();
                    return;
                }
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(base.GetType()) != null)
            {
                __InitComponentRuntime();
                return;
            }

            var separatorColor = new Color(0.8823529481887817, 0.8823529481887817, 0.8823529481887817, 1);
            var captionColor = new Color(0.6235294342041016, 0.6235294342041016, 0.6235294342041016, 1);
            var arrowColor = new Color(0.3333333432674408, 0.3333333432674408, 0.3333333432674408, 1);
            var checkColor = new Color(0.13333334028720856, 0.13333334028720856, 0.13333334028720856, 1);
            var borderColor = new Color(0.800000011920929, 0.800000011920929, 0.800000011920929, 1);
            var black = new Color(0, 0, 0, 1);

            BoxView CreateSeparator(Thickness margin) => new BoxView
            {
                HeightRequest = 1,
                BackgroundColor = separatorColor,
                Margin = margin
            };

            Label CreateCaption(string text, double bottomMargin) => new Label
            {
                Text = text,
                TextColor = captionColor,
                Margin = new Thickness(0, 0, 0, bottomMargin)
            };

            Label CreateArrowLabel() => new Label
            {
                WidthRequest = 30,
                FontSize = 20,
                HorizontalTextAlignment = TextAlignment.End,
                FontFamily = "Fontello",
                VerticalTextAlignment = TextAlignment.Center,
                Text = "\uE80C",
                TextColor = arrowColor
            };

            Label CreateOptionTitle(string text) => new Label
            {
                Text = text,
                FontSize = 18,
                TextColor = black,
                VerticalTextAlignment = TextAlignment.Center
            };

            Label CreateOptionValue(string text, string commandPath)
            {
                var label = new Label
                {
                    TextTransform = TextTransform.Default,
                    Text = text,
                    TextColor = arrowColor,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontFamily = "Fontello",
                    FontSize = 18,
                    BackgroundColor = Color.Transparent,
                    HorizontalOptions = LayoutOptions.EndAndExpand
                };
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath));
                label.GestureRecognizers.Add(tap);
                return label;
            }

            StackLayout CreateOptionRow(double bottomMargin) => new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Margin = new Thickness(0, 0, 0, bottomMargin)
            };

            Label CreateCheckMark(bool isVisible) => new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                Text = "\uE888",
                FontFamily = "Fontello",
                TextColor = checkColor,
                Margin = new Thickness(0, 15, 17, 0),
                FontSize = 20,
                IsVisible = isVisible
            };

            Grid CreateDeliveryTypeGrid(string parameter)
            {
                var grid = new Grid();
                FlexLayout.SetBasis(grid, new FlexBasis(0.5f, true));
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SetDeliveryType"));
                tap.CommandParameter = parameter;
                grid.GestureRecognizers.Add(tap);
                return grid;
            }

            StackLayout CreateSummaryBlock() => new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(20, 0),
                Margin = new Thickness(0, 5)
            };

            Label CreateSummaryCaption(string text) => new Label
            {
                Text = text,
                FontSize = 18,
                TextColor = black
            };

            Label CreateSummaryValue() => new Label
            {
                FontSize = 18,
                FontFamily = "Fontello",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextColor = black
            };

            var priceConverter = new PriceFormatConverter();

            DeliveryAddress = new Label();
            StorePointName = new Label();
            DeliveryBtn = CreateOptionValue("Ближайшее     \uE80C", "ShowPopupDeliveryTime");
            PaymentMethodBtn = CreateOptionValue("Наличными     \uE80C", "ShowPopupPaymentMethods");
            BonusesBox = CreateOptionRow(10);
            DetuctingBonussesBtn = CreateOptionValue("0   \uE80C", "ShowDeductingBonuses");
            CheckboxDeliveryBtnText = new Label();
            CheckboxDeliveryBtn = new Frame();
            CheckboxDelivery = CreateCheckMark(true);
            CheckboxPickUpBtn = new Button();
            CheckboxPickUp = CreateCheckMark(false);
            DiscountLabelBlock = CreateSummaryBlock();
            DiscountLabel = CreateSummaryCaption("Скидка (бонусы)");
            DiscountLabelValue = CreateSummaryValue();
            DeliveryPriceBlock = CreateSummaryBlock();
            BtnCompleteOrder = new Button();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            void RegisterElementName(string name, Element element)
            {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null)
                    element.StyleId = name;
            }
            RegisterElementName("checkoutOrder", this);
            RegisterElementName("DeliveryAddress", DeliveryAddress);
            RegisterElementName("StorePointName", StorePointName);
            RegisterElementName("DeliveryBtn", DeliveryBtn);
            RegisterElementName("PaymentMethodBtn", PaymentMethodBtn);
            RegisterElementName("BonusesBox", BonusesBox);
            RegisterElementName("DetuctingBonussesBtn", DetuctingBonussesBtn);
            RegisterElementName("CheckboxDeliveryBtn", CheckboxDeliveryBtn);
            RegisterElementName("CheckboxDeliveryBtnText", CheckboxDeliveryBtnText);
            RegisterElementName("CheckboxDelivery", CheckboxDelivery);
            RegisterElementName("CheckboxPickUpBtn", CheckboxPickUpBtn);
            RegisterElementName("CheckboxPickUp", CheckboxPickUp);
            RegisterElementName("DiscountLabelBlock", DiscountLabelBlock);
            RegisterElementName("DiscountLabel", DiscountLabel);
            RegisterElementName("DiscountLabelValue", DiscountLabelValue);
            RegisterElementName("DeliveryPriceBlock", DeliveryPriceBlock);
            RegisterElementName("BtnCompleteOrder", BtnCompleteOrder);
            checkoutOrder = this;

            Resources = new ResourceDictionary();
            Resources.Add("priceConverter", priceConverter);
            Title = "Оформление заказа";

            var pageLayout = new StackLayout
            {
                BackgroundColor = new Color(1, 1, 1, 1),
                Spacing = 0
            };

            var dataLayout = new StackLayout
            {
                Padding = new Thickness(20),
                Spacing = 0
            };

            dataLayout.Children.Add(new Label
            {
                Text = "ДАННЫЕ",
                TextColor = black,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 0, 0, 10)
            });

            dataLayout.Children.Add(CreateCaption("Имя", -7));
            var nameEntry = new CustomEntry
            {
                TextColor = black,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry)),
                HeightRequest = 45
            };
            nameEntry.SetBinding(Entry.TextProperty, new Binding("_AppUser.Fullname", source: this));
            dataLayout.Children.Add(nameEntry);
            dataLayout.Children.Add(CreateSeparator(new Thickness(0, 0, 0, 10)));

            dataLayout.Children.Add(CreateCaption("Телефон", -7));
            var phoneEntry = new CustomEntry
            {
                TextColor = black,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Entry)),
                HeightRequest = 45
            };
            phoneEntry.SetBinding(Entry.TextProperty, new Binding("_AppUser.Phonenumber", source: this));
            dataLayout.Children.Add(phoneEntry);
            dataLayout.Children.Add(CreateSeparator(new Thickness(0, 0, 0, 10)));

            dataLayout.Children.Add(CreateCaption("Адрес доставки", 0));
            var deliveryAddressFlex = new FlexLayout
            {
                JustifyContent = FlexJustify.SpaceBetween,
                Direction = FlexDirection.Row,
                Margin = new Thickness(3)
            };
            var addressTap = new TapGestureRecognizer();
            addressTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenAddressesPage", source: this));
            deliveryAddressFlex.GestureRecognizers.Add(addressTap);
            FlexLayout.SetBasis(DeliveryAddress, new FlexBasis(0.99f, true));
            DeliveryAddress.FontSize = 20;
            DeliveryAddress.VerticalTextAlignment = TextAlignment.Center;
            DeliveryAddress.SetBinding(Label.TextProperty, new Binding("_AppUser.FullAddress", source: this));
            DeliveryAddress.TextColor = black;
            deliveryAddressFlex.Children.Add(DeliveryAddress);
            deliveryAddressFlex.Children.Add(CreateArrowLabel());
            dataLayout.Children.Add(deliveryAddressFlex);
            dataLayout.Children.Add(CreateSeparator(new Thickness(0, 0, 0, 10)));

            dataLayout.Children.Add(CreateCaption("Магазин", 0));
            var storePointFlex = new FlexLayout
            {
                JustifyContent = FlexJustify.SpaceBetween,
                Direction = FlexDirection.Row,
                Margin = new Thickness(3)
            };
            var storePointTap = new TapGestureRecognizer();
            storePointTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("OpenStorePointsPage", source: this));
            storePointFlex.GestureRecognizers.Add(storePointTap);
            FlexLayout.SetBasis(StorePointName, new FlexBasis(0.99f, true));
            StorePointName.FontSize = 20;
            StorePointName.VerticalTextAlignment = TextAlignment.Center;
            StorePointName.SetBinding(Label.TextProperty, new Binding("_AppUser.StorePointName", source: this));
            StorePointName.TextColor = black;
            storePointFlex.Children.Add(StorePointName);
            storePointFlex.Children.Add(CreateArrowLabel());
            dataLayout.Children.Add(storePointFlex);
            dataLayout.Children.Add(CreateSeparator(new Thickness(3, 0)));

            dataLayout.Children.Add(new Label
            {
                Text = "ДОПОЛНИТЕЛЬНО",
                TextColor = black,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                Margin = new Thickness(0, 20, 0, 20)
            });

            var deliveryTimeRow = CreateOptionRow(20);
            deliveryTimeRow.Children.Add(CreateOptionTitle("Время доставки"));
            deliveryTimeRow.Children.Add(DeliveryBtn);
            dataLayout.Children.Add(deliveryTimeRow);

            var paymentMethodRow = CreateOptionRow(20);
            paymentMethodRow.Children.Add(CreateOptionTitle("Cпособ оплаты"));
            paymentMethodRow.Children.Add(PaymentMethodBtn);
            dataLayout.Children.Add(paymentMethodRow);

            BonusesBox.Children.Add(CreateOptionTitle("Списать бонусы"));
            BonusesBox.Children.Add(DetuctingBonussesBtn);
            dataLayout.Children.Add(BonusesBox);

            dataLayout.Children.Add(CreateSeparator(new Thickness(0, 20)));

            var deliveryTypeFlex = new FlexLayout
            {
                JustifyContent = FlexJustify.SpaceBetween
            };

            var deliveryGrid = CreateDeliveryTypeGrid("1");
            CheckboxDeliveryBtn.Margin = new Thickness(5);
            CheckboxDeliveryBtn.Padding = new Thickness(0);
            CheckboxDeliveryBtn.BackgroundColor = Color.Transparent;
            CheckboxDeliveryBtn.BorderColor = checkColor;
            CheckboxDeliveryBtn.CornerRadius = 5f;
            CheckboxDeliveryBtnText.Text = "";
            CheckboxDeliveryBtnText.HorizontalTextAlignment = TextAlignment.Center;
            CheckboxDeliveryBtnText.VerticalTextAlignment = TextAlignment.Center;
            CheckboxDeliveryBtnText.TextColor = checkColor;
            CheckboxDeliveryBtnText.TextTransform = TextTransform.None;
            CheckboxDeliveryBtn.Content = CheckboxDeliveryBtnText;
            deliveryGrid.Children.Add(CheckboxDeliveryBtn);
            deliveryGrid.Children.Add(CheckboxDelivery);
            deliveryTypeFlex.Children.Add(deliveryGrid);

            var pickUpGrid = CreateDeliveryTypeGrid("2");
            CheckboxPickUpBtn.SetBinding(Button.CommandProperty, new Binding("SetDeliveryType"));
            CheckboxPickUpBtn.CommandParameter = "2";
            CheckboxPickUpBtn.Text = "Самовывоз";
            CheckboxPickUpBtn.Margin = new Thickness(5);
            CheckboxPickUpBtn.Padding = new Thickness(0);
            CheckboxPickUpBtn.BackgroundColor = Color.Transparent;
            CheckboxPickUpBtn.BorderColor = borderColor;
            CheckboxPickUpBtn.BorderWidth = 1;
            CheckboxPickUpBtn.TextColor = new Color(0.4000000059604645, 0.4000000059604645, 0.4000000059604645, 1);
            CheckboxPickUpBtn.CornerRadius = 5;
            CheckboxPickUpBtn.TextTransform = TextTransform.None;
            pickUpGrid.Children.Add(CheckboxPickUpBtn);
            pickUpGrid.Children.Add(CheckboxPickUp);
            deliveryTypeFlex.Children.Add(pickUpGrid);

            dataLayout.Children.Add(deliveryTypeFlex);
            dataLayout.Children.Add(CreateSeparator(new Thickness(0, 5)));

            dataLayout.Children.Add(new Label
            {
                Text = "Коментарий",
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                TextColor = black,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 0, 0, 10)
            });

            var commentsOuter = new StackLayout
            {
                BackgroundColor = Color.White
            };
            var commentsBorder = new StackLayout
            {
                BackgroundColor = borderColor,
                Padding = new Thickness(1)
            };
            var commentsEditor = new Editor
            {
                FontFamily = "AppFont",
                HeightRequest = 100,
                BackgroundColor = Color.White,
                TextColor = Color.Black,
                Keyboard = Keyboard.Text
            };
            commentsEditor.SetBinding(Editor.TextProperty, new Binding("Comments", source: this));
            commentsBorder.Children.Add(commentsEditor);
            commentsOuter.Children.Add(commentsBorder);
            dataLayout.Children.Add(commentsOuter);

            pageLayout.Children.Add(dataLayout);
            pageLayout.Children.Add(CreateSeparator(new Thickness(0, 10)));

            DiscountLabelValue.Text = "";
            DiscountLabelBlock.Children.Add(DiscountLabel);
            DiscountLabelBlock.Children.Add(DiscountLabelValue);
            pageLayout.Children.Add(DiscountLabelBlock);

            var deliveryPriceValue = CreateSummaryValue();
            deliveryPriceValue.SetBinding(Label.TextProperty, new Binding("ShoppingCart.DeliveryPrice", converter: priceConverter, source: this));
            DeliveryPriceBlock.Children.Add(CreateSummaryCaption("Сумма доставки"));
            DeliveryPriceBlock.Children.Add(deliveryPriceValue);
            pageLayout.Children.Add(DeliveryPriceBlock);

            var orderSumBlock = CreateSummaryBlock();
            var orderSumValue = CreateSummaryValue();
            orderSumValue.SetBinding(Label.TextProperty, new Binding("ShoppingCart.Summa", converter: priceConverter, source: this));
            orderSumBlock.Children.Add(CreateSummaryCaption("Сумма заказа"));
            orderSumBlock.Children.Add(orderSumValue);
            pageLayout.Children.Add(orderSumBlock);

            var totalBlock = CreateSummaryBlock();
            var totalValue = CreateSummaryValue();
            totalValue.SetBinding(Label.TextProperty, new Binding("ShoppingCart.SummaWithDelivery", converter: priceConverter, source: this));
            totalBlock.Children.Add(CreateSummaryCaption("Итого к оплате"));
            totalBlock.Children.Add(totalValue);
            pageLayout.Children.Add(totalBlock);

            BtnCompleteOrder.Margin = new Thickness(20);
            BtnCompleteOrder.Text = "Оформить заказ";
            BtnCompleteOrder.Style = (Style)Application.Current.Resources["redButtonStyle"];
            BtnCompleteOrder.SetBinding(VisualElement.IsEnabledProperty, new Binding("."));
            BtnCompleteOrder.Clicked += CompleteOrder_Clicked;
            pageLayout.Children.Add(BtnCompleteOrder);

            var scrollView = new ScrollView
            {
                Content = pageLayout
            };
            Content = scrollView;
        }
    }
}
