using System;
using System.Security.Cryptography;
using System.Text;

[System.Serializable]
public class md5
{
	// The lower-case hexadecimal MD5 of the text, as a web server's md5() gives it.
	public static string Md5Sum(string strToEncrypt)
	{
		return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt)));
	}
}
