/*
 * Request contract for saving a named search condition within an owner scope, serialized through
 * CreateStoredConditionRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос сохранения условия поиска
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateStoredConditionRequest))]
public interface ICreateStoredConditionRequest : IWebApiRequest
{
    /// <summary>
    /// Identifier of the object whose scope will own the saved condition.
    /// </summary>
    IIdentifiableObject OwnerScope { get; set; }
    string Name { get; set; }
}
