using System.Collections.Generic;
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of set property definition objects.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SetPropertyDefinition))]
public interface ISetPropertyDefinition : IPropertyDefinition, IBaseGroupMember, ICanBeSystemObject, IHaveDescription, IPropertyDefinitionBase
{
    /// <summary>
    /// List of selectable property definition items.
    /// </summary>
    List<ISetPropertyDefinitionItem> Items { get; set; }
}
