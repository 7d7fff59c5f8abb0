using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// PlayerPrefs strings kept beside a SHA-256 hash of key and value, so that a value edited by hand
/// reads as missing.
/// </summary>
public static class SecurePlayerPrefs {

	private const string HASH_SUFFIX = "_hash";

	public static void SetString(string key, string value) {
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.SetString(key + HASH_SUFFIX, Hash(key, value));
	}

	public static string GetString(string key) {
		string value = PlayerPrefs.GetString(key);
		if (PlayerPrefs.GetString(key + HASH_SUFFIX) != Hash(key, value)) {
			return "";
		}
		return value;
	}

	private static string Hash(string key, string value) {
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(key + "\n" + value)));
	}
}
