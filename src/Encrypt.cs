using System;
using System.Security.Cryptography;
using System.Text;

namespace Ikaru
{
	/// <summary>
	/// 文字列の暗号化・復号化(FTPパスワードを文書ファイルに保存するために使用する)
	/// </summary>
	public static class Encrypt
	{
		/// <summary>
		/// 文字列を暗号化する
		/// </summary>
		/// <param name="text">平文</param>
		/// <param name="key">暗号化キー</param>
		/// <returns>Base64の暗号文(平文が空の場合は空)</returns>
		public static string EncryptString(string text, string key)
		{
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}
			using (Aes aes = Aes.Create())
			{
				aes.Key = CreateKey(key);
				aes.GenerateIV();
				using (ICryptoTransform encryptor = aes.CreateEncryptor())
				{
					byte[] plain = Encoding.UTF8.GetBytes(text);
					byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
					// The random IV goes in front of the cipher text, so the same password gives a
					// different text each time and DecryptString reads the IV back from there.
					byte[] result = new byte[aes.IV.Length + cipher.Length];
					aes.IV.CopyTo(result, 0);
					cipher.CopyTo(result, aes.IV.Length);
					return Convert.ToBase64String(result);
				}
			}
		}

		/// <summary>
		/// EncryptString で暗号化した文字列を復号化する
		/// </summary>
		/// <param name="text">Base64の暗号文</param>
		/// <param name="key">暗号化キー</param>
		/// <returns>平文(暗号文が空の場合は空)</returns>
		public static string DecryptString(string text, string key)
		{
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}
			byte[] data = Convert.FromBase64String(text);
			using (Aes aes = Aes.Create())
			{
				aes.Key = CreateKey(key);
				byte[] iv = new byte[aes.BlockSize / 8];
				Array.Copy(data, iv, iv.Length);
				aes.IV = iv;
				using (ICryptoTransform decryptor = aes.CreateDecryptor())
				{
					byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
					return Encoding.UTF8.GetString(plain);
				}
			}
		}

		/// <summary>
		/// キー文字列から256ビットのAESキーを作成する
		/// </summary>
		private static byte[] CreateKey(string key)
		{
			using (SHA256 sha256 = SHA256.Create())
			{
				return sha256.ComputeHash(Encoding.UTF8.GetBytes(key));
			}
		}
	}
}
