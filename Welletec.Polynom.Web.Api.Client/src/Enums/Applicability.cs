namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Тип зависимости показателя.
/// </summary>
public enum Applicability
{
    /// <summary>
    /// Запрещены.
    /// </summary>
    Forbidden = 0,

    /// <summary>
    /// Частично разрешены, только на дочерние.
    /// </summary>
    PartiallyAllowed = 1,

    /// <summary>
    /// Разрешены.
    /// </summary>
    Allowed = 2,
}
