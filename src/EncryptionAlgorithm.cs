using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Hashes for signing requests.
/// </summary>
public class EncryptionAlgorithm
{
    /// <summary>
    /// The MD5 of the string's UTF-8 bytes, as 32 lowercase hex digits.
    /// </summary>
    public static string UserMd5(string str)
    {
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(str));
        return Convert.ToHexStringLower(hash);
    }
}
