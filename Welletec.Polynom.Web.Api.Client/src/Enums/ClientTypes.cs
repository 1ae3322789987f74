namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип клиента.
/// </summary>
public enum ClientTypes
{
    /// <summary>
    /// Значение не задано.
    /// </summary>
    None = 0,

    /// <summary>
    /// Клиент.
    /// </summary>
    Client = 0b_1000,

    /// <summary>
    /// Импортер.
    /// </summary>
    Importer = 0b_10000,

    /// <summary>
    /// Клиент - редактор внешней среды.
    /// </summary>
    Editor = 0b_100000,

    /// <summary>
    /// Администратор.
    /// </summary>
    Administrator = 0b_1000000,

    /// <summary>
    /// Клиент рабочего места (АРМ).
    /// </summary>
    ArmClient = 0b_10000000
}
