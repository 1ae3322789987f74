using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Внешняя авторизация
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ExternalAuthorization))]
public interface IExternalAuthorization : IAccessControlObject
{
    /// <summary>
    /// Адрес
    /// </summary>
    string Url { get; set; }

    /// <summary>
    /// Используется ли
    /// </summary>
    bool Usage { get; set; }

    /// <summary>
    /// Время последней синхронизации
    /// </summary>
    DateTime LastTimestamp { get; set; }

    /// <summary>
    /// Идёт ли синхронизация
    /// </summary>
    bool SyncProcessState { get; set; }
}
