/*
 * Saves any object as JSON, encrypted with AES in CBC mode, to <persistentDataPath>/<name>.dat and
 * reads it back. Save writes a new random 16-byte IV followed by the ciphertext. Load splits the
 * file at that offset and decrypts with the same key, which createAes derives from a constant
 * passphrase. Load turns any read, decrypt or JSON failure into a logged warning and null, while
 * Save lets IO exceptions propagate to its caller.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

namespace LocalSave
{
	// ローカル保存 : <persistentDataPath>/<name>.dat に JSON を AES で暗号化して書く
	public class DataFileEncrypting
	{
		/// <summary>
		/// The AES key is the SHA-256 hash of this string, 32 bytes, so AES-256; changing it leaves
		/// earlier saves undecryptable and Load then returns null for them.
		/// </summary>
		private const string kPASS_PHRASE	= "WeltAlbum.LocalSave";
		private const int kIV_SIZE			= 16;

		// 保存が無い（または読めない）ときは null
		public T Load<T>(string name) where T : class
		{
			string path = getPath(name);
			if (!File.Exists(path))
			{
				return null;
			}
			try
			{
				byte[] file = File.ReadAllBytes(path);
				using (Aes aes = createAes())
				{
					// Bytes 0-15 are the IV and the rest is ciphertext; a file shorter than 16
					// bytes makes the span constructor throw, which the catch turns into null.
					byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(file, kIV_SIZE, file.Length - kIV_SIZE), new ReadOnlySpan<byte>(file, 0, kIV_SIZE));
					return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(plain));
				}
			}
			catch (Exception e)
			{
				Debug.LogWarning("LocalSave load error:" + name + " " + e.Message);
				return null;
			}
		}

		public void Save(object data, string name)
		{
			byte[] plain = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(data));
			using (Aes aes = createAes())
			{
				// A fresh IV per save, which is why it must be stored in the file for Load to
				// find.
				byte[] iv = RandomNumberGenerator.GetBytes(kIV_SIZE);
				byte[] cipher = aes.EncryptCbc(plain, iv);
				byte[] file = new byte[kIV_SIZE + cipher.Length];
				Buffer.BlockCopy(iv, 0, file, 0, kIV_SIZE);
				Buffer.BlockCopy(cipher, 0, file, kIV_SIZE, cipher.Length);
				Directory.CreateDirectory(Application.persistentDataPath);
				File.WriteAllBytes(getPath(name), file);
			}
		}

		private static string getPath(string name)
		{
			return Application.persistentDataPath + "/" + name + ".dat";
		}

		private static Aes createAes()
		{
			Aes aes = Aes.Create();
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(kPASS_PHRASE));
			return aes;
		}
	}
}
