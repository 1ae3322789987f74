using System.Security.Cryptography;
using System.Text.Json;

namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Хранение токенов на диске. Файл хранится в зашифрованном и защищённом виде;
/// секрет шифрования защищён средствами операционной системы
/// (например, Data Protection API Windows - DPAPI).
/// На чтение быстрый доступ идёт через кэш в памяти; запись синхронно
/// сериализует текст в файл.
/// </summary>
public sealed class FileTokenStorage : ITokenStorage
{
    private readonly InMemoryTokenStorage _cache;
    private readonly ITokenProtector _protector;

    /// <summary>
    /// Создаёт файловое хранилище токенов.
    /// </summary>
    /// <param name="filePath">
    /// Путь к файлу хранилища. Каталог будет создан при первой записи,
    /// если он отсутствует.
    /// </param>
    /// <param name="protector">Защита данных токенов (зашифрованный контейнер и секрет шифрования).</param>
    /// <param name="timeProvider">Источник времени.</param>
    public FileTokenStorage(
        string filePath,
        ITokenProtector protector,
        TimeProvider timeProvider)
    {
        if (string.IsNullOrWhiteSpace(filePath))
        {
            throw new ArgumentException(
                "File path must be specified.",
                nameof(filePath));
        }

        FilePath = filePath;

        _protector = protector;
        _cache = new InMemoryTokenStorage(protector, timeProvider);

        // Loading in the constructor means a bad or unreadable file yields an empty store rather
        // than a failed construction.
        Load();
    }

    /// <summary>
    /// Путь к файлу хранилища токенов.
    /// </summary>
    public string FilePath { get; }

    /// <inheritdoc cref="ITokenStorage.Get"/>
    public AuthTokens Get() => _cache.Get();

    /// <inheritdoc cref="ITokenStorage.Set"/>
    public void Set(AuthTokens tokens)
    {
        _cache.Set(tokens);
        Persist();
    }

    /// <inheritdoc cref="ITokenStorage.Clear"/>
    public void Clear()
    {
        _cache.Clear();
        Persist();
    }

    /// <inheritdoc cref="ITokenStorage.IsAccessTokenValid"/>
    public bool IsAccessTokenValid => _cache.IsAccessTokenValid;

    private void Load()
    {
        if (!File.Exists(FilePath))
        {
            return;
        }

        try
        {
            var encrypted = File.ReadAllBytes(FilePath);

            if (encrypted.Length == 0)
            {
                return;
            }

            // The file is decrypted once only to read the expiry; the ciphertext itself is cached
            // as is and the plaintext is wiped.
            if (!TryResolveExpiration(encrypted, out var expiresAt))
            {
                return;
            }

            _cache.SetProtectedTokens(encrypted, expiresAt);
        }
        catch (IOException)
        {
            // файл пуст, занят и т.п.: хранилище стартует пустым
        }
        catch (UnauthorizedAccessException)
        {
            // нет доступа: хранилище стартует пустым
        }
    }

    private bool TryResolveExpiration(
        byte[] encrypted,
        out DateTimeOffset expiresAt)
    {
        expiresAt = DateTimeOffset.MinValue;

        if (!_protector.TryUnprotect(encrypted, out var serializedTokens)
            || serializedTokens is null)
        {
            // нарушена целостность данных защиты либо меняют закрытый ключ
            return false;
        }

        try
        {
            var tokens = JsonSerializer.Deserialize<AuthTokens>(serializedTokens);

            // A JSON null gives MinValue, so the loaded token counts as expired but its refresh
            // token is still usable.
            expiresAt = tokens?.AccessTokenExpiresAt ?? DateTimeOffset.MinValue;

            return true;
        }
        catch (JsonException)
        {
            return false;
        }
        finally
        {
            CryptographicOperations.ZeroMemory(serializedTokens);
        }
    }

    private void Persist()
    {
        // Serializes file writes so a concurrent Set and Clear cannot interleave temp-file writes
        // and replace.
        lock (_fileSync)
        {
            var directory = Path.GetDirectoryName(FilePath);

            if (!string.IsNullOrEmpty(directory))
            {
                _ = Directory.CreateDirectory(directory);
            }

            var encrypted = _cache.GetProtectedTokens();

            if (encrypted is null)
            {
                // сбрасывают сессию — удаляют файл с зашифрованным контейнером
                if (File.Exists(FilePath))
                {
                    File.Delete(FilePath);
                }

                return;
            }

            // Writing to a temp file then replacing keeps the old file intact if the write fails
            // partway.
            var tempFile = FilePath + ".tmp";

            File.WriteAllBytes(tempFile, encrypted);

            if (File.Exists(FilePath))
            {
                // File.Replace needs an existing target, hence the Move branch for the first
                // write.
                File.Replace(tempFile, FilePath, null);
            }
            else
            {
                File.Move(tempFile, FilePath);
            }
        }
    }

    private readonly object _fileSync = new();
}
