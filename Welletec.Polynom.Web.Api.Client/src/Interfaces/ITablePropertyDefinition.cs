using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Property Definition as a table
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(TablePropertyDefinition))]
public interface ITablePropertyDefinition : IContractRef, IPropertyDefinitionBase, IPropertyDefinition
{
    /// <summary>
    /// List of table property definition description for columns
    /// </summary>
    List<ITablePropertyDefinitionColumn> Columns { get; set; }
}
