/*
 * An element group that extends a classifiable group with a class id, applicability and id, plus
 * two optional flags.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Группа изделия.
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ElementGroup))]
public interface IElementGroup : IClassifiableGroup, IHaveClassId, IHaveApplicability, IHaveId
{
    /// <summary>
    /// Nullable, so null stays distinct from an explicit false.
    /// </summary>
    bool? IsAllPartSizesTab { get; set; }
    bool? IsEntry { get; set; }
}
