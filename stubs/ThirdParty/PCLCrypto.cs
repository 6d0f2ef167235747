// Stands in for PCLCrypto (WinRTCrypto / NetFxCrypto): SHA-256, PBKDF2 and AES-CBC-PKCS7 handed on to System.Security.Cryptography.
using System;
using System.Security.Cryptography;

namespace PCLCrypto
{
	/// <summary>
	/// Only Sha256 exists here, where PCLCrypto's enum also names other hashes such as Sha1 and
	/// Sha512; OpenAlgorithm ignores its argument.
	/// </summary>
	public enum HashAlgorithm { Sha256 }

	public enum SymmetricAlgorithm { AesCbcPkcs7 }

	public interface ICryptographicKey
	{
	}

	public static class WinRTCrypto
	{
		public static HashAlgorithmProvider HashAlgorithmProvider { get; } = new HashAlgorithmProvider();
		public static SymmetricKeyAlgorithmProvider SymmetricKeyAlgorithmProvider { get; } = new SymmetricKeyAlgorithmProvider();
		public static CryptographicEngine CryptographicEngine { get; } = new CryptographicEngine();
	}

	public static class NetFxCrypto
	{
		public static DeriveBytes DeriveBytes { get; } = new DeriveBytes();
	}

	public class HashAlgorithmProvider
	{
		public HashAlgorithmProvider OpenAlgorithm(HashAlgorithm algorithm) => this;

		public byte[] HashData(byte[] data) => SHA256.HashData(data);
	}

	public class DeriveBytes
	{
		public byte[] GetBytes(string password, byte[] salt, int iterations, int countBytes) =>
			Rfc2898DeriveBytes.Pbkdf2(password, salt, iterations, HashAlgorithmName.SHA1, countBytes);
	}

	public class SymmetricKeyAlgorithmProvider
	{
		public SymmetricKeyAlgorithmProvider OpenAlgorithm(SymmetricAlgorithm algorithm) => this;

		public ICryptographicKey CreateSymmetricKey(byte[] keyMaterial) => new AesKey((byte[])keyMaterial.Clone());
	}

	class AesKey : ICryptographicKey
	{
		public readonly byte[] Key;
		public AesKey(byte[] key) { Key = key; }
	}

	public class CryptographicEngine
	{
		// Without an IV the block chain starts from an all-zero IV, as PCLCrypto does.
		public byte[] Encrypt(ICryptographicKey key, byte[] data)
		{
			using (var aes = Aes.Create())
			{
				aes.Key = ((AesKey)key).Key;
				return aes.EncryptCbc(data, new byte[16], PaddingMode.PKCS7);
			}
		}

		public byte[] Decrypt(ICryptographicKey key, byte[] data)
		{
			using (var aes = Aes.Create())
			{
				aes.Key = ((AesKey)key).Key;
				return aes.DecryptCbc(data, new byte[16], PaddingMode.PKCS7);
			}
		}
	}
}
