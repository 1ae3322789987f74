/*
 * Has the same members as IUpdatePositionOfColumnsRequest: a list of column definition references
 * and one structure item, sent as a web API request.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateColumnsForUserRequest))]
public interface IUpdateColumnsForUserRequest : IWebApiRequest
{
    List<IIdentifiableObject> TableColumnDefinitions { get; set; }
    IIdentifiableObject StructureItem { get; set; }
}
