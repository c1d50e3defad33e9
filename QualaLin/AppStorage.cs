/*
 * Keeps user, shopping cart and address data in two layers: the in-memory Application.Properties
 * dictionary and CrossSecureStorage, where objects are kept as JSON strings. Getters check memory
 * first, then fall back to deserializing from secure storage and caching the result in memory, and
 * they delete stored data that cannot be read. Savers write to both layers. The cart savers null
 * each product's ImageSource before serializing, and GetShoppingCart rebuilds it from ImageURI on
 * load. Addresses live only in memory and are fetched through AddressesService with the stored
 * user's access token.
 */
using QualaLin.DbEntities;
using QualaLin.Helpers;
using QualaLin.Model;
using QualaLin.Service;
using QualaLin.ViewModels;
using CoreBase;
using Newtonsoft.Json;
using Plugin.SecureStorage;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QualaLin
{
    public static class AppStorage
    {
        /// <summary>
        /// Each key names the same entry in both Application.Properties and secure storage wherever
        /// it is used.
        /// </summary>
        const string USER_DATA = "USER_DATA";
        const string SHOPPING_CART = "SHOPPING_CART";
        const string STORE = "STORE";
        const string STORE_POINTS = "STORE_POINTS";
        const string ADDRESSES = "ADDRESSES";     
        const string ORDERS = "ORDERS";

        /// <summary>
        /// When "APP_SETTINGS" is absent, this replaces the main page with the ServiceUnavailable
        /// view and returns null, so callers must handle null; a wrongly typed entry also yields
        /// null through the as cast.
        /// </summary>
        public static Settings Settings(this Application app)
        {
            if (app.Properties.ContainsKey("APP_SETTINGS"))
            {
                return app.Properties["APP_SETTINGS"] as Settings;
            }
            else
            {
                app.MainPage = new Views.ServiceUnavailable();
                return null;
            }
        }

        /// <summary>
        /// Removes the order history from both layers so it is not read back from either one.
        /// </summary>
        public static void ClearOrdersHistoryCache()
        {
            CrossSecureStorage.Current.DeleteKey(ORDERS);            
            Xamarin.Forms.Application.Current.Properties.Remove(ORDERS);
        }



        /// <summary>
        /// Refreshes only the addresses and returns true even when SyncAddresses gives null.
        /// </summary>
        public static async Task<bool> Sync()
        {
            await AppStorage.SyncAddresses();
            return true;
        }

        /// <summary>
        /// Passing reload as true skips both lookups and returns null without fetching or clearing
        /// anything.
        /// </summary>
        public static AppUser GetAppUser(this Application app, bool reload = false, string accessToken = "")
        {
            if (app.Properties.ContainsKey(USER_DATA) && !reload)
            {
                try
                {
                    return app.Properties[USER_DATA] as AppUser;
                }
                catch(Exception ex)
                {
                    app.Properties[USER_DATA] = null;
                    CrossSecureStorage.Current.DeleteKey(USER_DATA);
                    return null;
                }
            }
            else if (CrossSecureStorage.Current.HasKey(USER_DATA) && !reload)
            {
                try
                {
                    string userDataSerialized = CrossSecureStorage.Current.GetValue(USER_DATA);
                    var appUserData = JsonConvert.DeserializeObject<AppUser>(userDataSerialized);
                    // Caching the deserialized user in memory lets later calls take the first
                    // branch and skip JSON parsing.
                    app.Properties[USER_DATA] = appUserData;
                    return appUserData;
                }
                catch(Exception ex)
                {
                    // A stored value that fails to deserialize is dropped from both layers, so
                    // later calls return null instead of failing again.
                    app.Properties[USER_DATA] = null;
                    CrossSecureStorage.Current.DeleteKey(USER_DATA);
                    return null;
                }
            }
            else {
                return null;
            };
        }

        public static void DeleteAppUser(this Application app)
        {
            // Runs only when a user exists in either layer; cached addresses go too, because
            // SyncAddresses loaded them with this user's token.
            if (app.Properties.ContainsKey(USER_DATA) || CrossSecureStorage.Current.HasKey(USER_DATA))
            {
                app.Properties.Remove(ADDRESSES);
                app.Properties.Remove(USER_DATA);
                CrossSecureStorage.Current.DeleteKey(USER_DATA);
            }
        }

        /// <summary>
        /// Both local layers are written before the remote save, so they keep the new user even if
        /// SaveAsync fails; with sync false, success is reported without calling AppUserModel.
        /// </summary>
        public static async Task<OperationResult> SaveAppUser(this Application app, AppUser appUser, bool sync = true)
        {
            app.Properties[USER_DATA] = appUser;
            CrossSecureStorage.Current.SetValue(USER_DATA, JsonConvert.SerializeObject(appUser));
            AppUserModel userModel = new AppUserModel(app);
            if (sync)
            {
                return await userModel.SaveAsync(appUser);
            }
            return new OperationResult(null) { IsSuccess = true, Message = "Saved" };
        }

        /// <summary>
        /// Re-serializes whatever user object is in memory, for example after its fields were
        /// edited in place; does nothing when no user is cached.
        /// </summary>
        public static void SaveAppUser(this Application app)
        {
            if (app.Properties.ContainsKey(USER_DATA))
            {
                CrossSecureStorage.Current.SetValue(USER_DATA, JsonConvert.SerializeObject(app.Properties[USER_DATA]));
            }
        }

        /// <summary>
        /// Needs a cached user with a non-null AccessToken; with no user, no token or a failed
        /// request it returns null and leaves any earlier ADDRESSES list in place.
        /// </summary>
        public static async Task<ObservableCollection<Address>> SyncAddresses()
        {
            AppUser appUser = AppStorage.GetAppUser(Xamarin.Forms.Application.Current);
            if (appUser != null && appUser.AccessToken != null)
            {
                AddressesService service = new AddressesService(appUser.AccessToken);
                var result = await service.Get();
                if(result.IsSuccess)
                {
                    Xamarin.Forms.Application.Current.Properties[ADDRESSES] = result.Value;
                    return result.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads memory only, so it returns null until SyncAddresses has stored a list, and again
        /// after DeleteAppUser.
        /// </summary>
        public static ObservableCollection<Address> GetAddresses(this Application app)
        {   
            if (app.Properties.ContainsKey(ADDRESSES))
            {
                return app.Properties[ADDRESSES] as ObservableCollection<Address>;
            }
            else
            {
               return null;
            }
        }

        /// <summary>
        /// Sources are tried in order: memory, secure storage, then a new empty cart; a new cart is
        /// written to both layers at once, so a later call finds it in memory.
        /// </summary>
        public static ShoppingCartViewModel GetShoppingCart(this Application app)
        {
            ShoppingCartViewModel czt;
            if (app.Properties.ContainsKey(SHOPPING_CART))
            {
                czt = app.Properties[SHOPPING_CART] as ShoppingCartViewModel;
            }
            else if(CrossSecureStorage.Current.HasKey(SHOPPING_CART))
            {
                try
                {
                    CrossSecureStorage.Current.GetValue(SHOPPING_CART);
                    var cartVM = JsonConvert.DeserializeObject<ShoppingCartViewModel>(CrossSecureStorage.Current.GetValue(SHOPPING_CART));
                    app.Properties[SHOPPING_CART] = cartVM;
                    czt = cartVM;
                }                                      
                catch(Exception ex)
                {
                    // An unreadable stored cart is replaced by an empty one in both layers rather
                    // than being reported.
                    CrossSecureStorage.Current.DeleteKey(SHOPPING_CART);
                    ShoppingCartViewModel cartVM = new ShoppingCartViewModel();
                    CrossSecureStorage.Current.SetValue(SHOPPING_CART, JsonConvert.SerializeObject(cartVM));
                    app.Properties[SHOPPING_CART] = cartVM;
                    czt = cartVM;
                }
            }
            else
            {
                ShoppingCartViewModel cartVM = new ShoppingCartViewModel();
                CrossSecureStorage.Current.SetValue(SHOPPING_CART, JsonConvert.SerializeObject(cartVM));
                app.Properties[SHOPPING_CART] = cartVM;
                czt = cartVM;
            }

            // ImageSource is rebuilt here because the savers null it before serializing; products
            // with a null or empty ImageURI keep whatever ImageSource they already have.
            foreach(ProductViewModel product in czt.Cart)
            {                
                if(!string.IsNullOrEmpty(product.ImageURI))
                {
                    product.ImageSource = ImageHelper.GetImageSource(product.ImageURI);
                }
            }
            return czt;
        }

        /// <summary>
        /// After this, the next GetShoppingCart call creates and stores a fresh empty cart.
        /// </summary>
        public static void ClearShoppingCart(this Application app)
        {
            app.Properties.Remove(SHOPPING_CART);
            CrossSecureStorage.Current.DeleteKey(SHOPPING_CART);
        }

        public static void SaveShoppingCart(this Application app, ShoppingCartViewModel cart)
        {
            app.Properties[SHOPPING_CART] = cart;
            // These are the caller's own product objects, so their images stay null in memory
            // until GetShoppingCart rebuilds them.
            foreach(ProductViewModel product in cart.Cart)
            {
                product.ImageSource = null;
            }
            CrossSecureStorage.Current.SetValue(SHOPPING_CART, JsonConvert.SerializeObject(cart));
        }

        /// <summary>
        /// Persists the cart already in memory; does nothing when no cart is cached.
        /// </summary>
        public static void SaveShoppingCart(this Application app)
        {
            if (app.Properties.ContainsKey(SHOPPING_CART))
            {
                
                foreach (ProductViewModel product in (app.Properties[SHOPPING_CART] as ShoppingCartViewModel).Cart)
                {
                    product.ImageSource = null;
                }
                CrossSecureStorage.Current.SetValue(SHOPPING_CART, JsonConvert.SerializeObject(app.Properties[SHOPPING_CART]));
            }
        }

    }

}
