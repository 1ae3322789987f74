/*
 * Describes the server's version report as four plain, non-nullable strings, one each for the
 * product, the web server, the server and the storage. The JSON attributes map it to AboutResponse
 * during serialization.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Сведения о версиях сервера
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(AboutResponse))]
public interface IAboutResponse
{
    string ProductVersion { get; set; }
    string WebServerVersion { get; set; }
    string ServerVersion { get; set; }
    string StorageVersion { get; set; }
}
