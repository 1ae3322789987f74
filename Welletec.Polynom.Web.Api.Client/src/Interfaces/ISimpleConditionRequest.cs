using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Interface of simple condition request.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(SimpleConditionRequest))]
public interface ISimpleConditionRequest : IWebApiRequest
{
    /// <summary>
    /// Reference to condition property definition object.
    /// </summary>
    IIdentifiableObject?    Definition { get; set; }

    /// <summary>
    /// Flag for whether this condition takes part in the search. It is a plain bool, so when
    /// omitted it is sent as false.
    /// </summary>
    bool Enabled { get; set; }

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
    /// Value the condition compares against, sent as a nullable reference to an identifiable
    /// object.
    /// </summary>
    IIdentifiableObject? Value { get; set; }
}
