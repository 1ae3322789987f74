// Stand-in for the catalogue engine: encryption of stored secrets. Not the real engine.
using System.Security.Cryptography;
using System.Text;

namespace Welletec.Polynom.Tools;

/// <summary>
/// Encrypts secrets for storing (AES, the IV before the cipher text, in Base64). The stand-in's storages live
/// in memory, so the key is made when the process starts and lives as long as they do.
/// </summary>
public static class CryptographyTools
{
    private static readonly byte[] Key = RandomNumberGenerator.GetBytes(32);

    public static string EncryptText(string text)
    {
        using var aes = Aes.Create();
        aes.Key = Key;
        var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
        return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
    }

    public static string DecryptText(string text)
    {
        var data = Convert.FromBase64String(text);
        using var aes = Aes.Create();
        aes.Key = Key;
        var ivLength = aes.BlockSize / 8;
        return Encoding.UTF8.GetString(aes.DecryptCbc(data.AsSpan(ivLength), data.AsSpan(0, ivLength)));
    }
}
