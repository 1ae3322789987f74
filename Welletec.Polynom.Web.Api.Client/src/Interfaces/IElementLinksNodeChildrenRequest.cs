/*
 * A child-node request that keeps every element, filter and paging field of the element links
 * request and adds the node and link end to expand.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Запрос на получение дочерних узлов.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementLinksNodeChildrenRequest))]
public interface IElementLinksNodeChildrenRequest : IElementLinksRequest
{
    int LinkDefinitionEndId { get; set; }
    IIdentifiableObject NodeObject { get; set; }
}
