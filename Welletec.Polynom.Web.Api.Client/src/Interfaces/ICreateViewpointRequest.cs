/*
 * Request contract for creating a named viewpoint under a group, serialized through
 * CreateViewpointRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Запрос создания вида
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CreateViewpointRequest))]
public interface ICreateViewpointRequest : IWebApiRequest
{
    /// <summary>
    /// Identifier of the viewpoint group that will hold the new viewpoint.
    /// </summary>
    IIdentifiableObject ParentGroup { get; set; }
    string Name { get; set; }
}
