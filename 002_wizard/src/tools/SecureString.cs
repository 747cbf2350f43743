using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace tools
{
	/// <summary>
	/// Reversible encryption of the passwords written to task definition files, so that they are
	/// not stored as plain text. Not to be confused with System.Security.SecureString.
	/// </summary>
	public static class SecureString
	{
		static readonly byte[] key = Encoding.ASCII.GetBytes("9A15FCAB-F02E-41cc-A543-09D6EAB4");

		/// <summary>
		/// Null or empty gives an empty string; otherwise Base64 of a random IV and the AES data.
		/// </summary>
		public static string EncryptString(string text)
		{
			if (text == null || text.Length == 0)
				return "";
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				aes.GenerateIV();
				byte[] data = Encoding.UTF8.GetBytes(text);
				using (MemoryStream stream = new MemoryStream())
				{
					stream.Write(aes.IV, 0, aes.IV.Length);
					using (CryptoStream crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
					{
						crypto.Write(data, 0, data.Length);
					}
					return Convert.ToBase64String(stream.ToArray());
				}
			}
		}

		public static string DecryptString(string text)
		{
			if (text == null || text.Length == 0)
				return "";
			byte[] data = Convert.FromBase64String(text);
			using (Aes aes = Aes.Create())
			{
				byte[] iv = new byte[aes.BlockSize / 8];
				Array.Copy(data, iv, iv.Length);
				aes.Key = key;
				aes.IV = iv;
				using (ICryptoTransform decryptor = aes.CreateDecryptor())
				{
					byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
					return Encoding.UTF8.GetString(plain);
				}
			}
		}
	}
}
