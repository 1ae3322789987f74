/*
 * Settings record for a contract property source. It holds string identity fields and a position,
 * and most of its members are flags that come in pairs, where an IsX value sits next to an
 * IsXEnabled partner.
 */
using Welletec.Polynom.Web.Api.Client.Enums;
using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Основа источника свойства понятия
/// </summary>
public class ContractPropertySourceBase : NamedObject, IContractPropertySourceBase
{
    /// <summary>
    /// Id is a string here, not a number, and starts empty rather than null.
    /// </summary>
    public string Id { get; set; } = string.Empty;
    public string AbsoluteCode { get; set; } = string.Empty;
    public bool WriteAccess { get; set; }
    /// <summary>
    /// From here on, most flags have an ...Enabled partner. Each is a plain, independent property,
    /// so nothing in this class keeps a value and its partner consistent, and setting a partner to
    /// false does not clear its value.
    /// </summary>
    public bool IsMandatory { get; set; }
    public bool IsMandatoryEnabled { get; set; }
    public bool IsHidden { get; set; }
    public bool IsHiddenEnabled { get; set; }
    public bool IsSpecial { get; set; }
    public bool IsSpecialEnabled { get; set; }
    public bool IsUnique { get; set; }
    public bool IsUniqueEnabled { get; set; }
    public bool IsIndexable { get; set; }
    public bool IsIndexableEnabled { get; set; }
    public bool IsDynamic { get; set; }
    public bool IsDynamicEnabled { get; set; }
    public bool IsDisplayedForSelection { get; set; }
    public bool IsDisplayedForSelectionEnabled { get; set; }
    public bool IsSetBeforeApplying { get; set; }
    public bool IsSetBeforeApplyingEnabled { get; set; }
    public bool IsUsedInModelFamiliesDefault { get; set; }
    public bool IsUsedInModelFamiliesDefaultEnabled { get; set; }
    public bool IsReadOnly { get; set; }
    public bool IsReadOnlyEnabled { get; set; }
    /// <summary>
    /// A plain int that defaults to 0; this class enforces no range and no uniqueness among sibling
    /// sources.
    /// </summary>
    public int Position { get; set; }
    public bool IsDefaultIfEmpty { get; set; }
    public bool IsDefaultIfEmptyEnabled { get; set; }
    public bool IsDefaultEnabled { get; set; }
    public bool IsNameManuallySet { get; set; }
}
