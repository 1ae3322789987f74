using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс - Журнал аудита. Сессия.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SessionRecordsGroup))]
public interface ISessionRecordsGroup : ITimedRecordsGroup, IHaveIcon
{
    /// <summary>
    /// Имя машины.
    /// </summary>
    public string? MachineName { get; set; }

    /// <summary>
    /// Имя модуля.
    /// </summary>
    public string? ModuleName { get; set; }

    /// <summary>
    /// Результат сессии.
    /// </summary>
    SessionRecordsGroupResult SessionResult { get; set; }

    /// <summary>
    /// Пользователь, выполнивший сессию.
    /// </summary>
    IUser? User { get; set; }
}
