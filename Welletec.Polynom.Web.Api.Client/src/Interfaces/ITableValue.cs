/*
 * Table value payload whose columns are only identity references, while its rows carry full
 * ITablePropertyRow objects.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TableValue))]
public interface ITableValue
{
    List<IIdentifiableObject> Columns { get; set; }
    List<ITablePropertyRow> Rows { get; set; }
}
