using System;
using System.Text;
using System.Security.Cryptography;

// We need not to convert md5Wrapper, since we call a C# method from the GA dlls.
[UnityEngine.NotConvertedAttribute]
[UnityEngine.NotRenamedAttribute]
public static class MD5Wrapper
{
	[UnityEngine.NotRenamedAttribute]
	public static string  Md5Sum(string strToEncrypt)
	{
		UTF8Encoding ue = new UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt);

		// hash bytes
		MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);

		// Convert the hashed bytes to a string (base 16)
		string hashString = "";

		for (int i = 0; i < hashBytes.Length; i++)
		{
			// Each byte becomes two lowercase hex digits, e.g. 10 -> "0a", so the 16-byte MD5
			// gives 32 characters.
			hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}

		return hashString.PadLeft(32, '0');
	}

}
