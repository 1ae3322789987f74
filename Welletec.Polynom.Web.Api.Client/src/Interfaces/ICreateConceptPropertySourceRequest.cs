/*
 * Requests that a property source be created on a concept. Concept names the concept and
 * PropertyDefinition names the definition the new source is built from.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания источника свойства понятия
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateConceptPropertySourceRequest))]
public interface ICreateConceptPropertySourceRequest : IWebApiRequest
{
    IIdentifiableObject Concept { get; set; }
    IIdentifiableObject PropertyDefinition { get; set; }
}
