namespace Welletec.Polynom.Web.Api.Client.Auth;

/// <summary>
/// Защита данных токенов аутентификации (например, через ASP.NET Core Data Protection).
/// </summary>
public interface ITokenProtector
{
    /// <summary>
    /// Защищает данные (открытый текст в контейнер защищённых данных).
    /// </summary>
    /// <param name="plaintext">Открытый текст.</param>
    /// <returns>Защищённые данные.</returns>
    byte[] Protect(ReadOnlySpan<byte> plaintext);

    /// <summary>
    /// Снимает защиту с данных.
    /// </summary>
    /// <param name="ciphertext">Защищённые данные.</param>
    /// <param name="plaintext">
    /// Результат снятия защиты. <c>null</c>, если данные повреждены или
    /// зашифрованы иным закрытым ключом.
    /// </param>
    /// <returns><c>true</c>, если данные успешно прочитаны.</returns>
    bool TryUnprotect(ReadOnlySpan<byte> ciphertext, out byte[]? plaintext);
}
