using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of set moved to property definition group request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetMoveToGroupPropertyDefinitionGroupRequest))]
public interface ISetMoveToGroupPropertyDefinitionGroupRequest : IWebApiRequest
{
    /// <summary>
    /// Reference to moved to group object.
    /// </summary>
    IIdentifiableObject Group { get; set; }

    /// <summary>
    /// Reference to moved property definition object.
    /// </summary>
    IIdentifiableObject Identifier { get; set; }
}
