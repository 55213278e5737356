// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs (the library isn't here): keeps values in UnityEngine.PlayerPrefs under a prefixed key, XOR-encoded with the crypto key and checksummed; a changed value raises onAlterationDetected.
using System;
using System.Text;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		const string Prefix = "ObscuredPrefs.";
		static string cryptoKey = "e806f6";
		public static Action onAlterationDetected;

		public static void SetNewCryptoKey(string newKey) { cryptoKey = newKey; }

		public static bool HasKey(string key) { return PlayerPrefs.HasKey(Prefix + key); }
		public static void DeleteKey(string key) { PlayerPrefs.DeleteKey(Prefix + key); }

		public static void SetString(string key, string value) { PlayerPrefs.SetString(Prefix + key, Encode(key, value ?? string.Empty)); }
		public static string GetString(string key, string defaultValue = "")
		{
			return HasKey(key) ? Decode(key, PlayerPrefs.GetString(Prefix + key)) ?? defaultValue : defaultValue;
		}

		public static void SetBool(string key, bool value) { SetString(key, value ? "1" : "0"); }
		public static bool GetBool(string key, bool defaultValue = false)
		{
			string s = GetString(key, null);
			return s == null ? defaultValue : s == "1";
		}

		static byte[] Xor(byte[] data)
		{
			byte[] k = Encoding.UTF8.GetBytes(cryptoKey.Length > 0 ? cryptoKey : "0");
			for (int i = 0; i < data.Length; i++) data[i] ^= k[i % k.Length];
			return data;
		}

		static uint Checksum(string key, string value)
		{
			uint h = 2166136261;
			foreach (char c in key + "\0" + value) h = (h ^ c) * 16777619;
			return h;
		}

		static string Encode(string key, string value)
		{
			return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(value))) + ":" + Checksum(key, value);
		}

		static string Decode(string key, string stored)
		{
			int sep = stored.LastIndexOf(':');
			try
			{
				string value = Encoding.UTF8.GetString(Xor(Convert.FromBase64String(stored.Substring(0, sep))));
				if (Checksum(key, value).ToString() == stored.Substring(sep + 1)) return value;
			}
			catch (Exception) {}
			if (onAlterationDetected != null) onAlterationDetected();
			return null;
		}
	}
}
