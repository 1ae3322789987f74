using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос обновления токена
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateTokenRequest))]
public interface IUpdateTokenRequest : IWebApiRequest
{
    /// <summary>
    /// Токен обновления
    /// </summary>
    string RefreshToken { get; set; }
}
