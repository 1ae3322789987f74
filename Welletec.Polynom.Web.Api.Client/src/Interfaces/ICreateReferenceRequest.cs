/*
 * Request contract for creating a reference that carries only its name; serialized through
 * CreateReferenceRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания справочника
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateReferenceRequest))]
public interface ICreateReferenceRequest : IWebApiRequest
{
    /// <summary>
    /// No parent is given, unlike the group creation requests.
    /// </summary>
    string Name { get; set; }
}
