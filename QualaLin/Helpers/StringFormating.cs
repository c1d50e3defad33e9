/*
 * Formats an all-digit string as a phone number with a leading plus sign, filling digit groups
 * from the right; unparsable input is returned unchanged.
 */
using System;

namespace QualaLin.Helpers
{
    public class StringFormating
    {
        public static string ToPhonenumber(string input, string culture = "RU")
        {
            long temp = 0;
            if (!long.TryParse(input, out temp))
                return input; //failed, just return the input

            var phonenumber = System.Convert.ToInt64(input);

            // E.g. 79123456789 gives +7 (912) 345-67-89.
            return phonenumber.ToString("+# (###) ###-##-##");
        }
    }
}
