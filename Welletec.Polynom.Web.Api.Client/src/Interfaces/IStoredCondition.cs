using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Stored condition object.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(StoredCondition))]
public interface IStoredCondition : IAccessControlObject, IIdentifiableObject, IHaveName, IPropertyValueContainer, IPropertyDefinitionContainer, IMeasureEntityContainer
{
    /// <summary>
    /// Condition.
    /// </summary>
    IComplexCondition? Condition { get; set; }

    /// <summary>
    /// Condition owner scope.
    /// </summary>
    IIdentifiableObject? OwnerScope { get; set; }

    /// <summary>
    /// Condition options.
    /// </summary>
    IIdentifiableObject? UserOptions { get; set; }
}
