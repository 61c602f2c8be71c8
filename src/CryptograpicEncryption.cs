using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Saves values in PlayerPrefs under the key's own name, encrypted with AES under a key derived
/// from keys. Every script sets keys before its first call; an absent or unreadable value reads
/// as 0.
/// </summary>
public class CryptograpicEncryption
{
	public static string[] keys;

	static byte[] Key()
	{
		return SHA256.HashData(Encoding.UTF8.GetBytes(string.Join("|", keys)));
	}

	static void Set(string key, string value)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key();
			byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
			byte[] stored = new byte[aes.IV.Length + cipher.Length];
			aes.IV.CopyTo(stored, 0);
			cipher.CopyTo(stored, aes.IV.Length);
			PlayerPrefs.SetString(key, Convert.ToBase64String(stored));
		}
	}

	static string Get(string key)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return null;
		}
		try
		{
			byte[] stored = Convert.FromBase64String(PlayerPrefs.GetString(key));
			using (Aes aes = Aes.Create())
			{
				aes.Key = Key();
				return Encoding.UTF8.GetString(aes.DecryptCbc(stored.AsSpan(16), stored.AsSpan(0, 16)));
			}
		}
		catch (Exception)
		{
			return null;
		}
	}

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static void SetInt(string key, int value)
	{
		Set(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static int GetInt(string key)
	{
		int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value);
		return value;
	}

	public static void SetFloat(string key, float value)
	{
		Set(key, value.ToString("R", CultureInfo.InvariantCulture));
	}

	public static float GetFloat(string key)
	{
		float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
		return value;
	}
}
