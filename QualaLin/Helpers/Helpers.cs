/*
 * Makes a short identifier by hashing a new GUID's text and writing the 32-bit hash as up to eight
 * lowercase hex digits.
 */
using QualaLin.Model;
using Newtonsoft.Json;
using Plugin.SecureStorage;
using System;
using System.Security.Cryptography.X509Certificates;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace QualaLin.Helpers
{
    class Helpers
    {
        public static string GenerateUID()
            => Guid.NewGuid().ToString().GetHashCode().ToString("x");
    }
}
