/*
 * Holds the current token set in memory only as protected ciphertext. Set serializes the tokens to
 * UTF-8 JSON, protects them and wipes the plaintext. Get copies the ciphertext under the lock,
 * then unprotects and deserializes it outside the lock. The expiry is kept unencrypted next to the
 * ciphertext, so IsAccessTokenValid needs no decryption. GetProtectedTokens and SetProtectedTokens
 * let the file-backed store save and restore the raw ciphertext.
 */
using System.Security.Cryptography;
using System.Text.Json;

namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Хранение токенов в памяти. Значения защищены в контейнере
/// (например, Data Protection API в памяти процесса).
/// </summary>
/// <param name="protector">Защита данных токенов.</param>
/// <param name="timeProvider">Источник времени.</param>
public sealed class InMemoryTokenStorage(
    ITokenProtector protector,
    TimeProvider timeProvider) : ITokenStorage, IDisposable
{
    /// <inheritdoc cref="ITokenStorage.Get"/>
    public AuthTokens Get()
    {
        byte[]? encrypted;

        lock (_sync)
        {
            // A copy is taken because SetProtectedTokens zeroes the array it replaces, which would
            // otherwise erase the data while it is being decrypted.
            encrypted = _ciphertext is null
                ? null
                : [.. _ciphertext];
        }

        if (encrypted is null)
        {
            return AuthTokens.Empty;
        }

        try
        {
            if (!_protector.TryUnprotect(encrypted, out var serializedTokens)
                || serializedTokens is null)
            {
                // Ciphertext that can't be unprotected, for example under a different key, gives
                // the empty set instead of an exception.
                return AuthTokens.Empty;
            }

            try
            {
                return JsonSerializer.Deserialize<AuthTokens>(serializedTokens) ?? AuthTokens.Empty;
            }
            catch (JsonException)
            {
                return AuthTokens.Empty;
            }
            finally
            {
                // The decrypted JSON is wiped whether or not deserialization succeeds.
                CryptographicOperations.ZeroMemory(serializedTokens);
            }
        }
        finally
        {
            // Only the local copy is zeroed; the stored ciphertext stays intact.
            CryptographicOperations.ZeroMemory(encrypted);
        }
    }

    /// <inheritdoc cref="ITokenStorage.Set"/>
    public void Set(AuthTokens tokens)
    {
        // Null is stored as the empty token set. Its expiry is the default value, so
        // IsAccessTokenValid reports false.
        var value = tokens ?? AuthTokens.Empty;

        var serializedTokens = JsonSerializer.SerializeToUtf8Bytes(value);

        byte[] encrypted;

        try
        {
            encrypted = _protector.Protect(serializedTokens);
        }
        finally
        {
            CryptographicOperations.ZeroMemory(serializedTokens);
        }

        SetProtectedTokens(encrypted, value.AccessTokenExpiresAt);
    }

    /// <inheritdoc cref="ITokenStorage.Clear"/>
    public void Clear()
    {
        // Null ciphertext makes Get return AuthTokens.Empty and IsAccessTokenValid return false.
        SetProtectedTokens(null, default);
    }

    /// <inheritdoc cref="ITokenStorage.IsAccessTokenValid"/>
    public bool IsAccessTokenValid
    {
        get
        {
            lock (_sync)
            {
                // Validity depends only on whether ciphertext is present and whether the stored
                // expiry is later than the provider's current time.
                return _ciphertext is not null
                    && _expiresAt > _timeProvider.GetUtcNow();
            }
        }
    }

    /// <summary>
    /// Затирает защищённое содержимое в памяти при освобождении ресурсов
    /// (с помощью <see cref="Clear"/>).
    /// </summary>
    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }

        _disposed = true;

        Clear();
    }

    // копия защищённого набора токенов (используется файловым хранилищем)
    internal byte[]? GetProtectedTokens()
    {
        lock (_sync)
        {
            return _ciphertext is null
                ? null
                : [.. _ciphertext];
        }
    }

    // защищённый набор токенов
    internal void SetProtectedTokens(byte[]? ciphertext, DateTimeOffset expiresAt)
    {
        lock (_sync)
        {
            // The passed array is kept without copying, and the array it replaces is zeroed. A
            // caller's array is therefore wiped by the next Set or Clear.
            if (_ciphertext is not null)
            {
                CryptographicOperations.ZeroMemory(_ciphertext);
            }

            _ciphertext = ciphertext;
            _expiresAt = expiresAt;
        }
    }

    private readonly ITokenProtector _protector = protector;
    private readonly TimeProvider _timeProvider = timeProvider;

    private readonly object _sync = new();
    private byte[]? _ciphertext;
    private DateTimeOffset _expiresAt;
    private bool _disposed;
}
