// Stands in for the encrypted-preferences plugin: a plain stand-in that keeps each value in
// UnityEngine.PlayerPrefs under the MD5 hash of its key, AES-encrypted and Base64-encoded.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs {
	static readonly byte[] aesKey = SHA256.HashData(Encoding.UTF8.GetBytes("EncryptedPlayerPrefs"));

	static string Hash (string key) {
		return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(key))).ToLowerInvariant();
	}

	public static void SetString (string key, string value) {
		using (Aes aes = Aes.Create()) {
			aes.Key = aesKey;
			byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(value ?? ""), aes.IV);
			byte[] all = new byte[aes.IV.Length + data.Length];
			aes.IV.CopyTo(all, 0);
			data.CopyTo(all, aes.IV.Length);
			PlayerPrefs.SetString(Hash(key), Convert.ToBase64String(all));
		}
	}

	public static string GetString (string key) {
		string h = Hash(key);
		if (!PlayerPrefs.HasKey(h)) return "";
		try {
			byte[] all = Convert.FromBase64String(PlayerPrefs.GetString(h));
			using (Aes aes = Aes.Create()) {
				aes.Key = aesKey;
				return Encoding.UTF8.GetString(aes.DecryptCbc(all.AsSpan(16), all.AsSpan(0, 16)));
			}
		} catch (FormatException) {
			return "";
		} catch (CryptographicException) {
			return "";
		}
	}

	public static void SetInt (string key, int value) {
		SetString(key, value.ToString(CultureInfo.InvariantCulture));
	}

	public static int GetInt (string key) {
		int v;
		return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
	}

	public static void SetFloat (string key, float value) {
		SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
	}

	public static float GetFloat (string key) {
		float v;
		return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f;
	}

	public static void DeleteKey (string key) {
		PlayerPrefs.DeleteKey(Hash(key));
	}
}
