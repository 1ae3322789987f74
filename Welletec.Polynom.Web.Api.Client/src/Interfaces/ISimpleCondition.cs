using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of simple condition object.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SimpleCondition))]
public interface ISimpleCondition : ICondition, IPropertyOwnerScope, ISinglePropertyValueOwner
{
    /// <summary>
    /// Reference to condition contract object.
    /// </summary>
    IIdentifiableObject? Contract { get; set; }

    /// <summary>
    /// Reference to condition property definition object.
    /// </summary>
    IIdentifiableObject? Definition { get; set; }

    /// <summary>
    /// Reference to delimiter property definition.
    /// </summary>
    IIdentifiableObject? LinkDefinitionEnd { get; set; }

    /// <summary>
    /// Condition operation id.
    /// </summary>
    int Operation { get; set; }

    /// <summary>
    /// Options to apply for condition.
    /// </summary>
    int Options { get; set; }

    /// <summary>
    /// Qualifier that describes what is being compared in the search expression.
    /// </summary>
    IIdentifiableObject? SearchConditionTargetQualifier { get; set; }

    /// <summary>
    /// Value the condition compares against, passed as a reference rather than a raw literal. It
    /// may be null, and because it is typed as the identifiable base, the JSON carries type hints
    /// so the receiver can restore the concrete value kind. How it is matched depends on the
    /// Operation and Options numbers above.
    /// </summary>
    IIdentifiableObject? Value { get; set; }
}
