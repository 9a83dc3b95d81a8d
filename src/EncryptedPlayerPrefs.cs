using UnityEngine;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Ints kept in PlayerPrefs as an encoded value with a check, so a missing or hand-edited value
/// reads as the default.
/// </summary>
public static class EncryptedPlayerPrefs
{
	public static void SetInt(string a_key, int a_value)
	{
		string l_value = System.Convert.ToBase64String(System.BitConverter.GetBytes(a_value));
		PlayerPrefs.SetString(a_key, l_value + ":" + Check(a_key, l_value));
	}
	
	public static int GetInt(string a_key, int a_default)
	{
		string[] l_parts = PlayerPrefs.GetString(a_key, "").Split(':');
		if(l_parts.Length != 2 || l_parts[1] != Check(a_key, l_parts[0]))
		{
			return a_default;
		}
		return System.BitConverter.ToInt32(System.Convert.FromBase64String(l_parts[0]), 0);
	}
	
	static string Check(string a_key, string a_value)
	{
		return System.BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(a_key + ":" + a_value)));
	}
}
