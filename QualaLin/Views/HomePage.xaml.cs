/*
 * Builds the store's home screen from server data: a banner slider with dot indicators, a
 * promotion list and a grid of category tiles whose column count follows the catalog view setting.
 * The constructor creates the commands, reads the stored shopping cart, and then on the main
 * thread registers the push token, loads slides, categories and promotions in that order, shows
 * queued messages, and finally checks the access token and app version. The page is its own
 * binding context, so its collections and commands are exposed as properties for the XAML. Slide
 * taps route through OpenLink by link type, and category tile taps look up the tapped tile's
 * ClassId in Categories.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QualaLin.Entities;
using QualaLin.Model;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using QualaLin.DbEntities.Enums;
using Category = QualaLin.Entities.Category;
using Plugin.FirebasePushNotification;
using QualaLin.Helpers;
using QualaLin.ViewModels;
using QualaLin.Constants;
using System.Collections.ObjectModel;
using System.ComponentModel;
using QualaLin.DbEntities;
using QualaLin.Service;
using Plugin.LatestVersion;
using CoreBase;
using ShoppingCartPage = QualaLin.Views.ShoppingCartPage;
using QualaLin.Views.Products;

namespace QualaLin.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        /// <summary>
        /// Assigned by LoadCategories and null until then; the tile tap handler finds the tapped
        /// category here by Id.
        /// </summary>
        public ObservableCollection<Category> Categories { get; set; }
        /// <summary>
        /// Formed from the store URL and store id, ending in content/{STORE_ID}/logo.png.
        /// </summary>
        public string LogoURI { get; set; } = $"{AppConstants.URL}content/{AppConstants.STORE_ID}/logo.png";
        /// <summary>
        /// Filled by LoadSlides; each item's Index equals the position of its dot in SliderBar.
        /// </summary>
        public ObservableCollection<SliderItem> SliderItems { get; set; } = new ObservableCollection<SliderItem>();
        public ObservableCollection<Promotion> Promotions { get; set; } = new ObservableCollection<Promotion>();
        /// <summary>
        /// Read once when the page is created; catalog layout, label style, the advertised app
        /// version and queued messages all come from this instance.
        /// </summary>
        public Settings Settings = AppStorage.Settings(Application.Current);

        public ShoppingCartViewModel ShoppingCart { get; set; }

        public Command OpenLink { get; set; }
        public Command OpenPromotionDetails { get; set; }
        public Command OpenDeliveryTerms { get; set; }

        public HomePage()
        {
            OpenDeliveryTerms = new Command(async () =>
            {
                await this.Navigation.PushAsync(new DeliveryTerms());
            });

            InitializeComponent();

            // Must run before LoadSlides, because each SliderItem copies the OpenLink reference
            // when it is built; a null command there would leave slides inert.
            InitCommands();

            CatalogName.IsVisible = AppConstants.StoreType == Enums.StoreType.Store;

            ShoppingCart = AppStorage.GetShoppingCart(Application.Current);
            // An empty cart gives opacity 0, hiding the button; one or more items make it fully
            // visible.
            BtnShoppingCart.Opacity = ShoppingCart.Cart.Count;

            // The constructor cannot await, so loading is queued on the main thread, where adding
            // children to SliderBar and GridMenu is allowed.
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Device info is reported only when a push token is already available.
                if (!string.IsNullOrEmpty(CrossFirebasePushNotification.Current.Token))
                {
                    await new StatsModel().AppUserDeviceInfo(CrossFirebasePushNotification.Current.Token);
                }

                // Sequential awaits: slides, then categories, then promotions, and messages only
                // after all three.
                await LoadData();
                await ShowMessages4AppUser();

                // Both checks go through TryCatch.Call after the content has loaded; the update
                // check passes both version strings as its context text.
                TryCatch.Call(IsAccessTokenValid, "");
                TryCatch.Call(CheckUpdate, $"Current: {AppConstants.Version}, New:{Settings.AppVersion}");
            });

            BindingContext = this;
        }

        private async Task LoadData()
        {
            await LoadSlides();
            await LoadCategories();
            await LoadPromotions();
        }

        private void GridTune()
        {
            // Row gives three equal star columns, TwoCols two, and any other view one;
            // LoadCategories uses the same split (index % 3, index % 2). Only one row definition
            // is added here, and later rows come from the row index passed when tiles are added.
            if (Settings.CatalogView == Enums.CatalogView.Row)
            {
                GridMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                GridMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                GridMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }
            else if (Settings.CatalogView == Enums.CatalogView.TwoCols)
            {
                GridMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                GridMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });                
            }
            else
            {
                GridMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            }

            GridMenu.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
        }

        private void InitCommands()
        {
            // The command parameter is cast to Promotion, so it must be bound to a promotion item.
            OpenPromotionDetails = new Command(async (promotion) =>
            {
                await this.Navigation.PushAsync(new PromotionDetails((Promotion)promotion));
            });

            OpenLink = new Command(async (input) =>
            {
                // The parameter must be a SliderItem; an item with an empty LinkId does nothing.
                var item = (SliderItem)input;
                if (string.IsNullOrEmpty(item.LinkId))
                {
                    return;
                }

                // Category and product links fetch the entity by LinkId and push a page only when
                // it is found; LinkToResource hands LinkId to the system launcher as a URI; any
                // other link type is ignored.
                if (item.LinkType == LinkTypes.Category)
                {
                    var categoriesModel = new CategoriesModel();
                    var c = await categoriesModel.GetCategoryAsync(item.LinkId);

                    if (c != null)
                    {
                        await this.Navigation.PushAsync(new Views.CategoryDetails(c));
                    }
                }
                else if (item.LinkType == LinkTypes.Product)
                {
                    var categoriesModel = new ProductsModel();
                    var c = await categoriesModel.GetProductAsync(item.LinkId);

                    if (c != null)
                    {
                        await this.Navigation.PushAsync(new Views.ProductDetails(new ProductViewModel(c)));
                    }
                }                
                else if (item.LinkType == LinkTypes.LinkToResource)
                {
                    await Xamarin.Essentials.Launcher.OpenAsync(item.LinkId);
                }
            });
        }

        private async Task CheckUpdate()
        {
            // Set before any store lookup made by the plugin.
            CrossLatestVersion.Current.CountryCode = "ru";
            // The prompt appears at most once while the "CHECKED" key stays in
            // Application.Properties, and only when Settings.AppVersion compares newer than
            // AppConstants.Version; the key is set before the dialog, so later page instances skip
            // it.
            if (!Application.Current.Properties.ContainsKey("CHECKED") && CompareVersion.IsNewVersionMoreThanActual(AppConstants.Version, Settings.AppVersion))
            {
                Application.Current.Properties["CHECKED"] = true;

                MessageBox.ShowDialog("Внимание!", $"Доступна новая версия приложения ({Settings.AppVersion})." +
                                                        " Для начала загрузки нажмите кнопку обновить.",
                                      "Обновить", "Закрыть")
                    .OnAccept(async () =>
                    {
                        // Accepting opens the app's listing in the store.
                        await CrossLatestVersion.Current.OpenAppInStore();
                    })
                    .OnClose(null);
            }
        }

        /// <summary>
        /// Runs only for a stored user that has a non-empty access token.
        /// </summary>
        private async Task IsAccessTokenValid()
        {
            var appUser = AppStorage.GetAppUser(Application.Current);
            if (appUser != null && !string.IsNullOrEmpty(appUser.AccessToken))
            {
                var model = new AppUserModel(Application.Current);
                var op = await model.VerifyAccessToken();
                // On failure, op.Value decides the outcome: an empty value deletes the stored user
                // and offers a login, while a non-empty value is taken as a replacement token and
                // saved with the user.
                if (!op.IsSuccess)
                {
                    if (string.IsNullOrEmpty(op.Value.ToString()))
                    {
                        AppStorage.DeleteAppUser(Application.Current);

                        MessageBox.ShowDialog("Важное сообщение!", $"Пожалуйста войдите свой учетный запись заново.",
                                      "Войти", "Закрыть")
                                .OnAccept(async () =>
                                {
                                    // Accepting replaces the whole navigation stack with a new one
                                    // rooted at LoginPage.
                                    Application.Current.MainPage = new NavigationPage(new LoginPage());
                                })
                                .OnClose(null);
                    }
                    else
                    {
                        appUser.AccessToken = op.Value.ToString();
                        await AppStorage.SaveAppUser(Application.Current, appUser, true);
                    }
                }
            }
        }

        private async void TapEventRecognizer_Tapped(object sender, EventArgs e)
        {
            // The sender is a tile grid built in LoadCategories, whose ClassId holds the category
            // Id as text.
            var grid = (Grid)sender;
            var category = Categories.FirstOrDefault(x => x.Id.ToString() == grid.ClassId);
            // A category with its own products opens directly; otherwise its subcategories are
            // fetched and, if any one contains products, ProductCategoryDetails is shown, else the
            // SubCategories list. Example: subcategories flagged no, yes, no stop the loop at the
            // second one with containProducts true.
            if (category.ContainsProducts)
            {
                await this.Navigation.PushAsync(new CategoryDetails(category));
            }
            else
            {
                var subCategories = await new CategoriesModel().GetAsync(category.Id);
                var containProducts = false;
                foreach (var subCategory in subCategories)
                {
                    if (subCategory.ContainsProducts)
                    {
                        containProducts = true;
                        break;
                    }
                }

                if (containProducts)
                {
                    await this.Navigation.PushAsync(new ProductCategoryDetails(category, subCategories));
                }
                else
                {
                    await this.Navigation.PushAsync(new SubCategories(category, subCategories));
                }
            }
        }

        private void SliderComponent_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
            // The previous dot dims to 0.4 and the current one goes to 1, matching the starting
            // opacities set in LoadSlides; SliderItem.Index is the dot's position in SliderBar.
            if (e.PreviousItem != null)
            {
                var prev = (SliderItem)e.PreviousItem;
                ((Image)SliderBar.Children[prev.Index]).Opacity = 0.4;
            }

            var current = (SliderItem)e.CurrentItem;
            ((Image)SliderBar.Children[current.Index]).Opacity = 1;
        }

        private async void OpenShoppingCartPage_OnTapped(object sender, EventArgs e)
        {
            // A tap with an empty cart is ignored.
            if (ShoppingCart.Cart.Count == 0)
            {
                return;
            }

            await this.Navigation.PushAsync(new ShoppingCartPage());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Coming back with items in the cart makes the button fully visible; it is not lowered
            // here when the cart is empty.
            if (ShoppingCart.Cart.Count > 0)
            {
                BtnShoppingCart.Opacity = 1;
            }
        }

        private async Task ShowMessages4AppUser()
        {
            // Each queued message opens its own dialog without being awaited, and the list is then
            // cleared so this Settings instance will not show them again.
            if (Settings.Messages != null)
            {
                foreach (var message in Settings.Messages)
                {
                    MessageBox.ShowDialog(message.Title, message.Message, "Закрыть", "")
                        .OnAccept(null);
                }

                if (Settings.Messages.Count > 0)
                {
                    Settings.Messages.Clear();
                }
            }
        }

        private async Task LoadSlides()
        {
            var bannersModel = new BannersModel();
            var banners = await bannersModel.GetAsync();

            // Dots are added first, then items, both looping over the same count, so dot i matches
            // the item with Index i; only the first dot starts fully opaque. Index is stored as a
            // byte.
            if (banners.Count > 0)
            {
                SliderComponent.IsVisible = SliderComponentBar.IsVisible = true;

                for (int i = 0; i < banners.Count; i++)
                {
                    var dot = new Image
                    {
                        Source = ImageSource.FromResource("QualaLin.Resources.slider_active.png"),
                        WidthRequest = 8,
                        HeightRequest = 8,
                        Opacity = i == 0 ? 1 : 0.4
                    };

                    SliderBar.Children.Add(dot);
                }

                for (int i = 0; i < banners.Count; i++)
                {
                    SliderItems.Add(new SliderItem
                    {
                        Index = (byte)i,
                        ImageSource = ImageSource.FromUri(new Uri(banners[i].ImageURI)),
                        OpenLink = OpenLink,
                        LinkType = (LinkTypes)banners[i].LinkType,
                        LinkId = banners[i].LinkId
                    });
                }
            }
            else
            {
                // With no banners, both the slider and its dot bar are hidden.
                SliderComponent.IsVisible = SliderComponentBar.IsVisible = false;
            }
        }

        private async Task LoadPromotions()
        {
            var promotionsModel = new PromotionsModel();
            var promotions = await promotionsModel.GetAllAsync();

            // The label and slider are hidden only when there are no promotions; otherwise every
            // promotion is appended.
            if (promotions.Count == 0)
            {
                PromotionLabel.IsVisible = PromotionSlider.IsVisible = false;
            }

            foreach (var promotion in promotions)
            {
                Promotions.Add(promotion);
            }
        }

        private async Task LoadCategories()
        {
            try
            {
                Categories = await new CategoriesModel().GetAsync("");

                var index = 0;
                var row = 0;

                // A single recognizer is shared by all tiles; the handler tells them apart through
                // the sender's ClassId.
                var tapGestureRecognizer = new TapGestureRecognizer { CommandParameter = null };
                tapGestureRecognizer.Tapped += TapEventRecognizer_Tapped;

                // A null result returns before GridTune, leaving GridMenu without columns or
                // tiles.
                if (Categories == null)
                {
                    return;
                }

                // Columns are added on every call, so running LoadCategories again would widen the
                // grid.
                GridTune();

                foreach (var category in Categories)
                {
                    // Each tile is a one-column grid; the frame and the optional label share cell
                    // 0,0, so the label overlays the image.
                    var grid = new Grid();
                    grid.ClassId = category.Id.ToString();
                    grid.GestureRecognizers.Add(tapGestureRecognizer);
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                    grid.Children.Add(new Frame
                    {
                        HeightRequest = 120,
                        Padding = 0,
                        Margin = 2,
                        CornerRadius = 10,
                        HasShadow = false,
                        BorderColor = Color.FromHex("#e1e1e1"),
                        Content = new Image
                        {
                            Aspect = AppConstants.StoreType == Enums.StoreType.Store ? Aspect.Fill : Aspect.AspectFill,
                            Source = new UriImageSource
                            {
                                Uri = new Uri(string.IsNullOrEmpty(category.ImageURI) ? AppConstants.NO_IMAGE : category.ImageURI),
                                CachingEnabled = true,
                                CacheValidity = new TimeSpan(0, 0, 10, 0)
                            }
                        }
                    }, 0, 0);

                    // Names are drawn only outside Row view and when the label style is not None;
                    // BlackText gives black text and any other style white.
                    if (Settings.CatalogView != Enums.CatalogView.Row && Settings.CatalogLabelView != Enums.CatalogLabelView.None)
                    {
                        grid.Children.Add(new Label
                        {
                            Text = category.Name,
                            TextColor = Settings.CatalogLabelView == Enums.CatalogLabelView.BlackText ? Color.Black : Color.White,
                            Padding = new Thickness(10, 10, 5, 0)
                        }, 0, 0);
                    }

                    // Placement example in Row view with five categories: indices 0 to 4 land at
                    // (column, row) (0,0), (1,0), (2,0), (0,1), (1,1), since row advances after
                    // column 2. TwoCols with four gives (0,0), (1,0), (0,1), (1,1); any other view
                    // puts one tile per row.
                    if (Settings.CatalogView == Enums.CatalogView.Row)
                    {
                        var column = index % 3;
                        GridMenu.Children.Add(grid, column, row);
                        if (column == 2)
                        {
                            row++;
                        }

                        index++;
                    }
                    else if (Settings.CatalogView == Enums.CatalogView.TwoCols)
                    {
                        var column = index % 2;
                        GridMenu.Children.Add(grid, column, row);
                        if (column == 1)
                        {
                            row++;
                        }

                        index++;
                    }
                    else
                    {
                        GridMenu.Children.Add(grid, 0, row);
                        row++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception while fetching or building tiles is logged as an error to the app
                // log; tiles added before the failure stay on the page.
                await LogService.Log(LogException.ToLogString(ex), Enums.LogLevels.Error, Enums.LogSections.AppLog, "");
            }
        }
    }
}
