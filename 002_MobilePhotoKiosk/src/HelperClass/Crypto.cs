/*
 * Hashes and decrypts with fixed secrets. CalculateHash puts a constant in front of the values and
 * returns a base64 SHA-256 digest. DecryptAes derives an AES key from a constant password and the
 * bytes from CreateSalt, using CreateDerivedKey. It then decrypts CBC/PKCS7 data to UTF-8 text.
 */
using MobilePhotoKiosk.Models;
using PCLCrypto;
using System;
using System.Text;


namespace MobilePhotoKiosk.HelperClass
{
    public static class Crypto
    {
        public static string CalculateHash(params string[] values)
        {
            // The values are joined with ";", so ("a","b") and ("a;b") produce the same input and
            // therefore the same hash.
            string data = $"{"<HASH_SALT>"}{string.Join(";", values)}";
            byte[] bytes = Encoding.UTF8.GetBytes(data);
            return System.Convert.ToBase64String(WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(HashAlgorithm.Sha256).HashData(bytes));
        
        }

        public static byte[] CreateSalt()
        {
            return Encoding.UTF8.GetBytes("<HASH_SALT>");
        }

        public static byte[] CreateDerivedKey(string password, byte[] salt, int keyLengthInBytes = 32, int iterations = 1000)
        {
            return NetFxCrypto.DeriveBytes.GetBytes(password, salt, iterations, keyLengthInBytes);
        }

        public static string DecryptAes(byte[] data)
        {
            if (data == null)
                return string.Empty;

            var salt = CreateSalt();
            // The key is derived again on every call; the inputs never change, so it is the same
            // 32 bytes each time, enough for AES-256.
            var key = CreateDerivedKey("<AES_PASSWORD>", salt, 32);
            var provider = WinRTCrypto.SymmetricKeyAlgorithmProvider
                .OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);
            ICryptographicKey cryptoKey = provider.CreateSymmetricKey(key);
            byte[] decrypted = WinRTCrypto.CryptographicEngine.Decrypt(cryptoKey, data);
            return System.Text.Encoding.UTF8.GetString(decrypted, 0, decrypted.Length);
        }    
    }
}
