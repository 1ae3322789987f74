/*
 * Adapts ASP.NET Core Data Protection to ITokenProtector. A protector bound to one fixed purpose
 * string encrypts the token bytes, and a CryptographicException during decryption becomes a false
 * return.
 */
using System.Security.Cryptography;
using Microsoft.AspNetCore.DataProtection;

namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Защита токенов через ASP.NET Core Data Protection.
/// </summary>
public sealed class DataProtectionTokenProtector : ITokenProtector
{
    /// <summary>
    /// Data protected under one purpose string can't be unprotected under another, so changing it
    /// makes stored tokens unreadable.
    /// </summary>
    private const string Purpose = "Welletec.Polynom.Web.Api.Client.Auth.Tokens";

    private readonly IDataProtector _protector;

    /// <summary>
    /// Создаёт защиту данных токенов.
    /// </summary>
    public DataProtectionTokenProtector(IDataProtectionProvider provider)
    {
        _protector = provider.CreateProtector(Purpose);
    }

    /// <inheritdoc />
    public byte[] Protect(ReadOnlySpan<byte> plaintext)
    {
        // The span is copied because IDataProtector works on byte arrays.
        return _protector.Protect(plaintext.ToArray());
    }

    /// <inheritdoc />
    public bool TryUnprotect(ReadOnlySpan<byte> ciphertext, out byte[]? plaintext)
    {
        try
        {
            plaintext = _protector.Unprotect(ciphertext.ToArray());

            return true;
        }
        catch (CryptographicException)
        {
            plaintext = null;
            return false;
        }
    }
}
