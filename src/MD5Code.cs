using System;

/// <summary>
/// Reversible encoding of saved keys and values, not a hash: Decode(Encode(s)) == s for every
/// string. Each UTF-16 code unit becomes two bytes (low byte first), written as Base64, so Chinese
/// text and any other characters come back unchanged. null stays null.
/// </summary>
public static class MD5Code
{
	public static string Encode(string s)
	{
		if (s == null)
			return null;
		byte[] bytes = new byte[s.Length * 2];
		for (int i = 0; i < s.Length; i++)
		{
			bytes[2 * i] = (byte)s[i];
			bytes[2 * i + 1] = (byte)(s[i] >> 8);
		}
		return Convert.ToBase64String(bytes);
	}

	public static string Decode(string s)
	{
		if (s == null)
			return null;
		byte[] bytes = Convert.FromBase64String(s);
		char[] chars = new char[bytes.Length / 2];
		for (int i = 0; i < chars.Length; i++)
		{
			chars[i] = (char)(bytes[2 * i] | (bytes[2 * i + 1] << 8));
		}
		return new string(chars);
	}
}
