/*
 * Hashes values and encrypts strings with PCLCrypto. CalculateHash prefixes the fixed VALUE_STR to
 * the values joined by ";", applies SHA-256 and returns Base64. EncryptAes and DecryptAes derive
 * the same 32-byte key on every call from PASSWORD and salt bytes taken from VALUE_STR, then use
 * AES-CBC with PKCS7 padding. The two methods round-trip only while that derivation stays
 * identical in both.
 */
using PCLCrypto;
using System;
using System.Text;

namespace MobilePhotoKiosk.HelperClass
{
    public static class Crypto
    {
        private const string VALUE_STR = "<HASH_SALT_PLACEHOLDER>";
        private const string PASSWORD = "<AES_PASSWORD_PLACEHOLDER>";

        /// <summary>
        /// For example, ("a","b") hashes VALUE_STR + "a;b". A single value "a;b" produces the same
        /// hash, and no values at all hash VALUE_STR alone.
        /// </summary>
        public static string CalculateHash(params string[] values)
        {
            string combined = VALUE_STR + String.Join(";", values);
            var bytes = Encoding.UTF8.GetBytes(combined);

            var alg = WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(HashAlgorithm.Sha256);
            byte[] hashBytes = alg.HashData(bytes);

            string hashString = Convert.ToBase64String(hashBytes);
            return hashString;
        }

        /// <summary>
        /// Always returns the same bytes, which is what lets DecryptAes rebuild the key that
        /// EncryptAes used.
        /// </summary>
        public static byte[] CreateSalt()
        {
            byte[] salt = Encoding.UTF8.GetBytes(VALUE_STR);
            return salt;
        }

        /// <summary>
        /// The same password, salt, iteration count and length always yield the same key bytes.
        /// </summary>
        public static byte[] CreateDerivedKey(string password, byte[] salt, int keyLengthInBytes = 32, int iterations = 1000)
        {
            byte[] derivedKey = NetFxCrypto.DeriveBytes.GetBytes(password, salt, iterations, keyLengthInBytes);
            return derivedKey;
        }

        public static byte[] EncryptAes(string data)
        {
            // Null or whitespace input returns null, and DecryptAes turns null into an empty
            // string, so whitespace-only text does not round-trip.
            if (String.IsNullOrWhiteSpace(data))
                return null;
            
            var salt = CreateSalt();
            var derivedKey = CreateDerivedKey(PASSWORD, salt, keyLengthInBytes: 32);
            var encryptAlg = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(PCLCrypto.SymmetricAlgorithm.AesCbcPkcs7);
            var symetricKey = encryptAlg.CreateSymmetricKey(derivedKey);
            // Encrypts the UTF-8 bytes of the text, which DecryptAes decodes back as UTF-8.
            var encrypted = WinRTCrypto.CryptographicEngine.Encrypt(symetricKey, Encoding.UTF8.GetBytes(data));
            return encrypted;
        }

        public static string DecryptAes(byte[] data)
        {
            if (data == null)
                return string.Empty;
            
            var salt = CreateSalt();
            var derivedKey = CreateDerivedKey(PASSWORD, salt, keyLengthInBytes: 32);
            var encryptAlg = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(PCLCrypto.SymmetricAlgorithm.AesCbcPkcs7);
            var symetricKey = encryptAlg.CreateSymmetricKey(derivedKey);
            var decrypted = WinRTCrypto.CryptographicEngine.Decrypt(symetricKey, data);
            return Encoding.UTF8.GetString(decrypted, 0, decrypted.Length);
        }
    }
}
