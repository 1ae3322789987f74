/*
 * Describes one compatibility condition on a property value. It has an Enabled flag, the link
 * definition end it applies to, and a list of comparing conditions. IComplexConditionRequest holds
 * lists of these in PropValueConditions.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Данные запроса условия совместимости значения свойства
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(CompatibilityConditionForPropValueRequest))]
public interface ICompatibilityConditionForPropValueRequest : IWebApiRequest
{
    bool Enabled { get; set; }
    IIdentifiableObject LinkDefinitionEnd { get; set; }
    List<IComparingConditionForPropValueRequest> ComparingConditions { get; set; }
}
