/*
 * Appends the salt to the text, hashes the UTF-8 bytes with SHA-256 and returns the digest as
 * uppercase hexadecimal.
 */
using System.Security.Cryptography;
using System.Text;

namespace QualaLin.Helpers
{
    public class Crypto
    {
        public static string GenerateSaltedHash(string plainText, string salt)  
        {  
            string saltedPassword = plainText + salt;

            UTF8Encoding encoder = new UTF8Encoding();  

            SHA256Managed sha256hashstring = new SHA256Managed();  
            return byteArrayToString(sha256hashstring.ComputeHash(encoder.GetBytes(saltedPassword)));  
        }  

        /// <summary>
        /// Each byte becomes two uppercase hex digits, so a 32-byte SHA-256 digest yields 64
        /// characters.
        /// </summary>
        private static string byteArrayToString(byte[] inputArray) {  
            StringBuilder output = new StringBuilder("");  
            for (int i = 0; i < inputArray.Length; i++)
                output.Append(inputArray[i].ToString("X2")); // hexadecimal value
            return output.ToString();  
        }  
    }
}
