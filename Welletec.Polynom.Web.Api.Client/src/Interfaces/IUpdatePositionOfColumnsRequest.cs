/*
 * Has the same members as IUpdateColumnsForUserRequest; a List keeps its element order when
 * serialized to JSON.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdatePositionOfColumnsRequest))]
public interface IUpdatePositionOfColumnsRequest : IWebApiRequest
{
    List<IIdentifiableObject> TableColumnDefinitions { get; set; }
    IIdentifiableObject StructureItem { get; set; }
}
