/*
 * Encrypts and decrypts strings with a fixed key. The constructor derives a key and IV from the
 * SHA-1 digest of a built-in passphrase. Encrypt and Decrypt then run Rijndael in CBC mode over
 * UTF-8 text, with Base64 for transport. Every instance derives the same key and IV, so one
 * instance can decrypt another's output, and equal inputs give equal ciphertext.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace TelreTia.Common.DBEngine
{
	public class EncryptorEx
	{
		string passPhrase = "PASSPHRASE_PLACEHOLDER";
		private byte[] _key;
		private byte[] _iv;

		public EncryptorEx()
		{
			GenerateKeys();
		}

		public string Encrypt(string plainText)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(plainText);
			RijndaelManaged rijndael = new RijndaelManaged();
			rijndael.Mode = CipherMode.CBC;
			ICryptoTransform encryptor = rijndael.CreateEncryptor(_key, _iv);
			MemoryStream ms = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
			cryptoStream.Write(bytes, 0, bytes.Length);
			cryptoStream.FlushFinalBlock();
			byte[] encrypted = ms.ToArray();
			ms.Close();
			cryptoStream.Close();
			// Default PKCS7 padding rounds up to the next 16-byte block, so a 5-byte input becomes
			// 16 bytes, or 24 Base64 characters.
			string result = Convert.ToBase64String(encrypted);
			return result;
		}

		public string Decrypt(string cipherText)
		{
			// FromBase64String throws on input that is not Base64.
			byte[] encrypted = Convert.FromBase64String(cipherText);
			RijndaelManaged rijndael = new RijndaelManaged();
			rijndael.Mode = CipherMode.CBC;
			ICryptoTransform decryptor = rijndael.CreateDecryptor(_key, _iv);
			MemoryStream ms = new MemoryStream(encrypted);
			CryptoStream cryptoStream = new CryptoStream(ms, decryptor, CryptoStreamMode.Read);
			// Plaintext is never longer than its ciphertext, so a buffer of ciphertext length
			// holds it; only the returned count of bytes is decoded.
			byte[] text = new byte[encrypted.Length];
			int decryptedByteCount = cryptoStream.Read(text, 0, text.Length);
			ms.Close();
			cryptoStream.Close();
			string result = Encoding.UTF8.GetString(text, 0, decryptedByteCount);
			return result;
		}

		private void GenerateKeys()
		{
			_key = new byte[32];
			_iv = new byte[16];
			byte[] p = ASCIIEncoding.ASCII.GetBytes(passPhrase);
			SHA1Managed s = new SHA1Managed();
			s.ComputeHash(p);
			byte[] hash = s.Hash;
			// SHA-1 yields 20 bytes, which fill key bytes 0–19 while the other 12 keep their
			// initial value; the IV takes digest bytes 4–19.
			for (int i = 0; i <= 19; i++) _key[i] = hash[i];
			for (int t = 0; t <= 15; t++) _iv[t] = hash[t + 4];
		}
	}
}
