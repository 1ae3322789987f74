/*
 * Describes the shared members of a concept's property source. Most settings come in pairs: a
 * value flag, such as IsMandatory, and a matching Enabled flag, such as IsMandatoryEnabled.
 * Position is an integer ordering value. IsDefaultEnabled and IsNameManuallySet have no partner
 * flag in this interface.
 */
using System.Text.Json.Serialization;
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Models;

namespace Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Интерфейс Основа источника свойства понятия
/// </summary>
[JsonPolymorphic(UnknownDerivedTypeHandling = JsonUnknownDerivedTypeHandling.FallBackToBaseType)]
[JsonDerivedType(typeof(ContractPropertySourceBase))]
public interface IContractPropertySourceBase : INamedObject, IHaveId, IHaveAbsoluteCode, IHaveWriteAccess
{
    /// <summary>
    /// Each value flag is followed by its Enabled counterpart. The pairs must be kept together when
    /// a setting is added or renamed.
    /// </summary>
    bool IsMandatory { get; set; }
    bool IsMandatoryEnabled { get; set; }
    bool IsHidden { get; set; }
    bool IsHiddenEnabled { get; set; }
    bool IsSpecial { get; set; }
    bool IsSpecialEnabled { get; set; }
    bool IsUnique { get; set; }
    bool IsUniqueEnabled { get; set; }
    bool IsIndexable { get; set; }
    bool IsIndexableEnabled { get; set; }
    bool IsDynamic { get; set; }
    bool IsDynamicEnabled { get; set; }
    bool IsDisplayedForSelection { get; set; }
    bool IsDisplayedForSelectionEnabled { get; set; }
    bool IsSetBeforeApplying { get; set; }
    bool IsSetBeforeApplyingEnabled { get; set; }
    bool IsUsedInModelFamiliesDefault { get; set; }
    bool IsUsedInModelFamiliesDefaultEnabled { get; set; }
    bool IsReadOnly { get; set; }
    bool IsReadOnlyEnabled { get; set; }
    /// <summary>
    /// Position is a plain integer ordering value, with no range set here.
    /// </summary>
    int Position { get; set; }
    bool IsDefaultIfEmpty { get; set; }
    bool IsDefaultIfEmptyEnabled { get; set; }
    bool IsDefaultEnabled { get; set; }
    bool IsNameManuallySet { get; set; }
}
