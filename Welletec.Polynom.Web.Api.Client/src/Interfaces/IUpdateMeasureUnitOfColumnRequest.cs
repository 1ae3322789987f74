/*
 * Assigns one measure unit to one table column definition, both as non-nullable identity
 * references; it has no base interface and no Optional members.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateMeasureUnitOfColumnRequest))]
public interface IUpdateMeasureUnitOfColumnRequest
{
    IIdentifiableObject MeasureUnit { get; set; }
    IIdentifiableObject TableColumnDefinition { get; set; }
}
