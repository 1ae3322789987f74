/*
 * Request contract for creating a property definition group, serialized through
 * CreatePropertyDefinitionGroupRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания группы определений свойств
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreatePropertyDefinitionGroupRequest))]
public interface ICreatePropertyDefinitionGroupRequest : IWebApiRequest
{
    IIdentifiableObject Parent { get; set; }
    /// <summary>
    /// Called GroupName here, where sibling group creation requests use Name.
    /// </summary>
    string GroupName { get; set; }
}
