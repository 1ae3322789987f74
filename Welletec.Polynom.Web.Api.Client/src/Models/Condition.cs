using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Базовый класс для условий
/// </summary>
public class Condition : AccessControlObject, ICondition
{
    /// <summary>
    /// Признак условия, допускающий отключение условия
    /// </summary>
    public bool Enabled { get; set; }

    /// <summary>
    /// Идентификатор условия
    /// </summary>
    public string Id { get; set; } = string.Empty;
}
