using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

using System.Net;

namespace QualaLin
{
	public class PriceFormatConverter : IValueConverter
	{

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed decimal, or the cast throws. An unknown country code
            // throws KeyNotFoundException. HtmlDecode turns entity codes such as "&#xf158;" into
            // their characters. For example, 12.5 with "KZ" gives "12.50 ₸".
            return WebUtility.HtmlDecode((((decimal)value).ToString("0.00") + " " + moneysByCountry[QualaLin.Constants.AppConstants.CountryCode]));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Color.White;
        }

        /// <summary>
        /// Keys are country codes. Values can be HTML entities and are decoded when read.
        /// </summary>
        static Dictionary<string, string> moneysByCountry = new Dictionary<string, string>()
        {
            {"RU", "&#xf158;"}, {"KZ", "₸"}
        };

        public static string GetCountryMoneyLetter()
        {
            return WebUtility.HtmlDecode(moneysByCountry[QualaLin.Constants.AppConstants.CountryCode]);
        }
	}



}
