/*
 * Requests that a concept be created with a required name. Parent is nullable, so the type allows
 * a request that has no parent.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания понятия
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateConceptRequest))]
public interface ICreateConceptRequest : IWebApiRequest
{
    IIdentifiableObject? Parent { get; set; }
    string Name { get; set; }
}
