/*
 * Holds app-wide settings as public static members, plus a set of string keys. The fields are
 * mutable, so other code can replace values such as URL at run time. The computed NO_IMAGE
 * property is rebuilt from URL on each read, so it follows any such change. Messages gathers
 * string constants, each with a distinct value, for use as keys.
 */
using System;
using System.Collections.Generic;
using Enums;
using Xamarin.Forms;

namespace QualaLin.Constants
{
    public static class AppConstants
    {
        public static string CountryCode = "RU";
        public static string Version = "2.7.7";
        public static string STORE_ID = "YOUR_STORE_ID";
        public static string URL = "https://shop-backend.example/";
        /// <summary>
        /// The servers PingService asks in turn; the first that answers becomes URL.
        /// </summary>
        public static List<string> PING_ENDPOINTS = new List<string>
        {
            "https://primary-api.example/",
            "http://primary-api.example/",
            "https://backup-api.example/",
            "http://backup-api.example/",
        };
        /// <summary>
        /// TimeSpan(1, 0, 0) reads as hours, minutes, seconds, so this is one hour.
        /// </summary>
        public static TimeSpan CACHE_TIMESPAN = new TimeSpan(1, 0, 0);
        public static string CityLocation = "Москва";
        public static StoreType StoreType = StoreType.Restaurant;
        public static string SalesPhonenumber = "80000000000";
        public static string NO_IMAGE { get => URL + "/images/app/no_image.png"; }
        /// <summary>
        /// A new Color is parsed from the hex string on every read.
        /// </summary>
        public static Color MainColor { get => (Color.FromHex("EB4C42")); }
    }
    public class Messages
    {
        public const string PromoCodeApplied = "PROMO_CODE";
        public const string BonusDiscountApplied = "BONUS_DISCOUNT";
        public const string DefaultAddressChanged = "DEF_ADDR_CHANGED";
        public const string CHANGED_INGREDIENTS = "CHANGED_INGREDIENTS";
        public const string StorePointChanged = "STORE_POINT_CHANGED";
        public const string CartIsEmpty = "CART_IS_EMPTY";
        public const string Reordered = "RE_ORDER";
    }
}
