/*
 * Property definition update whose code, description and name come from plain inherited interfaces
 * rather than Optional members.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdatePropertyDefinitionRequest))]
public interface IUpdatePropertyDefinitionRequest : IIdentifierRequest, IHaveCode, IHaveDescription, IHaveName
{
    /// <summary>
    /// MeasureEntityId is a raw int id and Type a nullable PropertyType; neither is
    /// Optional-wrapped.
    /// </summary>
    int? MeasureEntityId { get; set; }
    PropertyType? Type { get; set; }
}
