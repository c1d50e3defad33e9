/*
 * Keeps only the digit characters of a phone number, e.g. "+7 (912) 345" becomes "7912345"; any
 * exception, such as one from a null input, yields an empty string.
 */
using System;

namespace QualaLin.Helpers
{
    class PhoneParser
    {
        public static string Parse(string phonenumber)
        {
            try
            {
                var newPhoneNumber = "";
                for (int i = 0; i < phonenumber.Length; i++)
                {
                    int valueToCheck;
                    if (int.TryParse(phonenumber[i].ToString(), out valueToCheck))
                        newPhoneNumber += phonenumber[i].ToString();
                }
                return newPhoneNumber;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
