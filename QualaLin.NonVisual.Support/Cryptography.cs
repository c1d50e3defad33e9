/*
 * Encrypts and decrypts strings with triple DES in ECB mode, using the MD5 hash of a password as
 * the key and carrying cipher text as Base64. Each direction has an overload that falls back to a
 * built-in default password. A value comes back only when both calls use the same password.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace QualaLin.NonVisual.Support
{
    /// <summary>
    /// Utility methods for encrypting and decrypting values.
    /// Uses the triple DES System.Security.Cryptography namespace.  All methods are static - 
    /// no need to construct this class, just call the static methods directly.
    /// 
    /// Key elements:
    /// * Implements TripleDESCryptoServiceProvider type
    /// * Implements CipherMode.ECB
    /// * Hashed passwords currently use MD5CryptoServiceProvider
    /// </summary>
    public class Cryptography
    {
        private Cryptography(){}	// prevent any instances - all methods are static.

        /// <summary>
        /// Used by both one-argument overloads; changing it leaves text encrypted earlier
        /// unreadable through them.
        /// </summary>
        private const string DEFAULT_ENCRYPTION_PASSWORD = "ENCRYPTION_PASSWORD_PLACEHOLDER";

        #region ByteArray
        private byte[] GetByteArray(string aOriginalString)
        {
            char[] chars = aOriginalString.ToCharArray();
            byte[] bytes = new byte[chars.Length];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(chars[i]);
            return bytes;
        }
        #endregion

        #region Encryption/Decryption

        #region Encrypt
        public static string Encrypt(string aOriginalValue)
        {
            return Encrypt(aOriginalValue, DEFAULT_ENCRYPTION_PASSWORD);
        }

        public static string Encrypt(string aOriginalValue, string aPassword)
        {
            TripleDESCryptoServiceProvider TripleDESKey;
            MD5CryptoServiceProvider MD5MessageDigest = new MD5CryptoServiceProvider();
            // The password's ASCII bytes hash to 16 bytes, a key length triple DES accepts; a null
            // password throws here.
            byte[] MD5HashedPassword = MD5MessageDigest.ComputeHash(Encoding.ASCII.GetBytes(aPassword));

            TripleDESKey = new TripleDESCryptoServiceProvider();
            TripleDESKey.Key = MD5HashedPassword;
            // With the provider's default PKCS7 padding, output is a whole number of 8-byte
            // blocks: a 5-byte input encrypts to 8 bytes, which Base64 writes as 12 characters.
            TripleDESKey.Mode = CipherMode.ECB;

            // UTF-8 here must match the UTF-8 decoding in Decrypt.
            byte[] originalBytes = Encoding.UTF8.GetBytes(aOriginalValue);

            return Convert.ToBase64String(
                TripleDESKey.CreateEncryptor().TransformFinalBlock(originalBytes, 0, originalBytes.Length)
                );
        }
        #endregion

        #region Decrypt
        public static string Decrypt(string aEncryptedValue)
        {
            return Decrypt(aEncryptedValue, DEFAULT_ENCRYPTION_PASSWORD);
        }

        public static string Decrypt(string aEncryptedValue, string aPassword)
        {
            TripleDESCryptoServiceProvider TripleDESKey = null;
            MD5CryptoServiceProvider MD5MessageDigest = new MD5CryptoServiceProvider();
            byte[] MD5HashedPassword = MD5MessageDigest.ComputeHash(Encoding.ASCII.GetBytes(aPassword));

            TripleDESKey = new TripleDESCryptoServiceProvider();
            TripleDESKey.Key = MD5HashedPassword;
            TripleDESKey.Mode = CipherMode.ECB;

            // Text that is not Base64 throws FormatException here; a wrong password gives either
            // unreadable text or a CryptographicException from the padding check.
            byte[] encryptedBytes = Convert.FromBase64String(aEncryptedValue);

            return Encoding.UTF8.GetString(
                TripleDESKey.CreateDecryptor().TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length)
                );
        }
        #endregion
        #endregion
    }
}
