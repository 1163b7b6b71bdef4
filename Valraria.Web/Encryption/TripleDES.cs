using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Valraria.Employee.Encryption
{
	/// <summary>Triple-DES encryption of text with the given key and initialization vector; the cipher text is Base64.</summary>
	public class TripleDES
	{
		private readonly byte[] key;
		private readonly byte[] iv;

		public TripleDES(byte[] key, byte[] iv)
		{
			this.key = key;
			this.iv = iv;
		}

		private static SymmetricAlgorithm Algorithm()
		{
			// The DES key check refuses weak keys; the managed provider is used with the key bytes as given.
			System.Security.Cryptography.TripleDES alg = new TripleDESCryptoServiceProvider();
			alg.Mode = CipherMode.CBC;
			alg.Padding = PaddingMode.PKCS7;
			return alg;
		}

		private byte[] Transform(byte[] data, bool encrypt)
		{
			using (SymmetricAlgorithm alg = Algorithm())
			using (ICryptoTransform t = encrypt ? alg.CreateEncryptor(key, iv) : alg.CreateDecryptor(key, iv))
				return t.TransformFinalBlock(data, 0, data.Length);
		}

		public string Encrypt(string text)
		{
			return Convert.ToBase64String(Transform(Encoding.UTF8.GetBytes(text ?? ""), true));
		}

		public string Decrypt(string cipherText)
		{
			return Encoding.UTF8.GetString(Transform(Convert.FromBase64String(cipherText ?? ""), false));
		}
	}
}
