namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Действие, которое может быть совершено над ресурсом.
/// </summary>
public enum CanDo
{
    /// <summary>
    /// Позволяет.
    /// </summary>
    Yes = 0,

    /// <summary>
    /// Запрещает.
    /// </summary>
    No = 1,

    /// <summary>
    /// Спрашивает подтверждение у пользователя, если нужно.
    /// </summary>
    AskUser = 2
}
