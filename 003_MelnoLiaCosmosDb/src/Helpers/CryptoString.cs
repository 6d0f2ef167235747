using System;
using System.Text;
using System.Security.Cryptography;

namespace MelnoLia.CosmosDb.Helpers
{
	/// <summary>
	/// plain text encrypt with provided password (+salt)
	/// salt is fixed
	/// password generation should be rather based on md5 hash 
	/// so don't expect excelent protection
	/// </summary>
	public static class CryptoString
	{
		public static byte[] Encrypt(string message, string password)
		{
			var byteResult = new byte[0];
			var utfEncoder = new UTF8Encoding();

			// Step 1. We hash the passphrase using MD5
			// We use the MD5 hash generator as the result is a 128 bit byte array
			// which is a valid length for the TripleDES encoder we use below

			var md5hash = new MD5CryptoServiceProvider();
			byte[] thkey2 = md5hash.ComputeHash(utfEncoder.GetBytes(password));

			// Step 2. Create a new TripleDESCryptoServiceProvider object
			var tdesProvider = new TripleDESCryptoServiceProvider
			{
				// Step 3. Setup the encoder
				Key = thkey2,
				Mode = CipherMode.ECB,
				Padding = PaddingMode.PKCS7,
			};
			var toEncrypt = utfEncoder.GetBytes(message);
			try
			{
				// Step 5. Attempt to encrypt the string
				byteResult = tdesProvider.CreateEncryptor().TransformFinalBlock(toEncrypt, 0, toEncrypt.Length);
			}
			finally
			{
				// Step 6. Clear the TripleDESCryptoServiceProvider object
				tdesProvider.Clear();
				md5hash.Clear();
			}
			return byteResult;
		}

		public static string EncryptToBase64(string message, string password)
		{
			var byteResult = new byte[0];
			var utfEncoder = new UTF8Encoding();

			// Step 1. We hash the passphrase using MD5
			// We use the MD5 hash generator as the result is a 128 bit byte array
			// which is a valid length for the TripleDES encoder we use below

			var md5hash = new MD5CryptoServiceProvider();
			byte[] thkey2 = md5hash.ComputeHash(utfEncoder.GetBytes(password));

			// Step 2. Create a new TripleDESCryptoServiceProvider object
			var tdesProvider = new TripleDESCryptoServiceProvider
			{
				// Step 3. Setup the encoder
				Key = thkey2,
				Mode = CipherMode.ECB,
				Padding = PaddingMode.PKCS7,
			};
			var toEncrypt = utfEncoder.GetBytes(message);
			try
			{
				// Step 5. Attempt to encrypt the string
				byteResult = tdesProvider.CreateEncryptor().TransformFinalBlock(toEncrypt, 0, toEncrypt.Length);
			}
			finally
			{
				// Step 6. Clear the TripleDESCryptoServiceProvider object
				tdesProvider.Clear();
				md5hash.Clear();
			}
			return Convert.ToBase64String(byteResult);
		}

		public static string Decrypt(byte[] encryptedMessage, string password)
		{
			var byteResult = new byte[0];
			var utfEncoder = new UTF8Encoding();

			// Step 1. We hash the passphrase using MD5
			// We use the MD5 hash generator as the result is a 128 bit byte array
			// which is a valid length for the TripleDES encoder we use below

			var md5hash = new MD5CryptoServiceProvider();
			byte[] thkey2 = md5hash.ComputeHash(utfEncoder.GetBytes(password));

			// Step 2. Create a new TripleDESCryptoServiceProvider object
			var tdesProvider = new TripleDESCryptoServiceProvider
			{
				// Step 3. Setup the decoder
				Key = thkey2,
				Mode = CipherMode.ECB,
				Padding = PaddingMode.PKCS7,
			};
			var toDecrypt = encryptedMessage;

			try
			{
				// Step 5. Attempt to decrypt the string
				byteResult = tdesProvider.CreateDecryptor().TransformFinalBlock(toDecrypt, 0, toDecrypt.Length);
			}
			finally
			{
				// Step 6. Clear the TripleDESCryptoServiceProvider object
				tdesProvider.Clear();
				md5hash.Clear();
			}

			// Step 7. Return the decrypted string in UTF8 format
			return utfEncoder.GetString(byteResult);
		}

		public static string Decrypt(string base64EncryptedMessage, string password)
		{
			var byteResult = new byte[0];
			var utfEncoder = new UTF8Encoding();

			// Step 1. We hash the passphrase using MD5
			// We use the MD5 hash generator as the result is a 128 bit byte array
			// which is a valid length for the TripleDES encoder we use below

			var md5hash = new MD5CryptoServiceProvider();
			byte[] thkey2 = md5hash.ComputeHash(utfEncoder.GetBytes(password));

			// Step 2. Create a new TripleDESCryptoServiceProvider object
			var tdesProvider = new TripleDESCryptoServiceProvider
			{
				// Step 3. Setup the decoder
				Key = thkey2,
				Mode = CipherMode.ECB,
				Padding = PaddingMode.PKCS7,
			};
			try
			{
				// Step 4. Convert the input string to a byte[]
				byte[] toDecrypt = Convert.FromBase64String(base64EncryptedMessage);

				// Step 5. Attempt to decrypt the string
				byteResult = tdesProvider.CreateDecryptor().TransformFinalBlock(toDecrypt, 0, toDecrypt.Length);
			}
			finally
			{
				// Step 6. Clear the TripleDESCryptoServiceProvider object
				tdesProvider.Clear();
				md5hash.Clear();
			}

			// Step 7. Return the decrypted string in UTF8 format
			return utfEncoder.GetString(byteResult);
		}
	}
}
