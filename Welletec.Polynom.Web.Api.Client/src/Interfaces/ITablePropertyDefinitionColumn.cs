using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;
/// <summary>
/// Table property definition description for columns.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TablePropertyDefinitionColumn))]
public interface ITablePropertyDefinitionColumn : IContractPropertySourceRef
{
    /// <summary>
    /// A parameter that specifies whether column uniques are allowed.
    /// </summary>
    bool IsUniqueInTable { get; set; }

    /// <summary>
    /// Reference to the owner table.
    /// </summary>
    IIdentifiableObject? TablePropertyDefinition { get; set; }

    /// <summary>
    /// Property type of the column.
    /// </summary>
    PropertyType Type { get; set; }
}
