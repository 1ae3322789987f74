/*
 * Update for a comparing condition definition with code, name, a mandatory flag and two integers;
 * unlike most requests here, it is not an IWebApiRequest.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(UpdateComparingConditionDefinitionRequest))]
public interface IUpdateComparingConditionDefinitionRequest : IHaveCode, IHaveName
{
    IIdentifiableObject ComparingConditionDefinition { get; set; }
    bool IsMandatory { get; set; }
    /// <summary>
    /// Operation and Options are raw ints rather than enum types.
    /// </summary>
    int Operation { get; set; }
    int Options { get; set; }
}
