namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип прав доступа.
/// </summary>
public enum AccessRights
{
    /// <summary>
    /// Пустое значение.
    /// </summary>
    None = 0,

    /// <summary>
    /// Чтение.
    /// </summary>
    Read = 1,

    /// <summary>
    /// Запись.
    /// </summary>
    Write = 2,

    /// <summary>
    /// Создание и удаление.
    /// </summary>
    CreateAndDelete = 4
}
