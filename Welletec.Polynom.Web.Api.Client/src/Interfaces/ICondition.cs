/*
 * The base of all conditions: an id, access-control data and an on/off flag.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Базовый класс для условий
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(Condition))]
public interface ICondition : IAccessControlObject, IHaveId
{
    /// <summary>
    /// False unless set, so a new condition starts off.
    /// </summary>
    bool Enabled { get; set; }
}
