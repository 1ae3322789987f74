/*
 * Update of one table column definition, in which two identity references locate the column and
 * each setting is an Optional-wrapped value.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateColumnRequest))]
public interface IUpdateColumnRequest : IWebApiRequest
{
    /// <summary>
    /// ColumnIdentifier and Identifier are both non-nullable and plain, unlike the Optional
    /// settings below them.
    /// </summary>
    IIdentifiableObject ColumnIdentifier { get; set; }
    IIdentifiableObject Identifier { get; set; }
    Optional<bool> IsDefaultIfEmpty { get; set; }
    Optional<bool> IsDynamic { get; set; }
    Optional<bool> IsHidden { get; set; }
    Optional<bool> IsIndexable { get; set; }
    Optional<bool> IsMandatory { get; set; }
    Optional<bool> IsReadOnly { get; set; }
    Optional<bool> IsUnique { get; set; }
    Optional<bool> IsUniqueInTable { get; set; }
    Optional<string> NameInTable { get; set; }
    /// <summary>
    /// Values takes an IAblePropertyValues object, while the ticket update uses
    /// IAblePropertyValuesRequest instead.
    /// </summary>
    Optional<IAblePropertyValues> Values { get; set; }
}
