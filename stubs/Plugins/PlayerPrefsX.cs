// Stand-in for the PlayerPrefsX helper script: arrays kept in PlayerPrefs as one string value.
// Ints are stored comma-separated ("1,2,3"); strings are each stored as "<length>:<text>" one
// after another, so any text (commas, colons, empty strings) can be told apart; null is stored
// as "".
// An absent key (or a value that does not decode) reads as an empty array.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] values)
	{
		List<string> parts = new List<string>();
		if (values != null)
			foreach (int v in values) parts.Add(v.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetString(key, string.Join(",", parts));
		return true;
	}

	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : "";
		if (string.IsNullOrEmpty(s)) return new int[0];
		string[] parts = s.Split(',');
		int[] result = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
			if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out result[i]))
				return new int[0];
		return result;
	}

	public static bool SetStringArray(string key, string[] values)
	{
		StringBuilder sb = new StringBuilder();
		if (values != null)
			foreach (string v in values)
			{
				string t = v ?? "";
				sb.Append(t.Length.ToString(CultureInfo.InvariantCulture)).Append(':').Append(t);
			}
		PlayerPrefs.SetString(key, sb.ToString());
		return true;
	}
}
