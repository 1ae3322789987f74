using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос выхода из системы
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SignOutRequest))]
public interface ISignOutRequest : IWebApiRequest
{
    /// <summary>
    /// Тип клиента
    /// </summary>
    ClientTypes? ClientTypes { get; set; }
}
