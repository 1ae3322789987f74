/*
 * Copies the shared fields of a wrapper contract property source onto a web-API contract property
 * source base. Identity, id, absolute code and write access go through the small shared mappers,
 * and then each flag is copied together with its matching Enabled switch.
 * ToContractPropertySourceBase creates and fills a new ContractPropertySourceBase. The private
 * IsReadOnly helper decides the read-only flag from the source flag plus a fixed list of absolute
 * codes.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IContractPropertySourceBase"/>.
/// </summary>
public static class ContractPropertySourceBaseMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IContractPropertySourceBase dest, PolynomApi.IContractPropertySource source)
    {
        // A null source leaves dest untouched, so ToContractPropertySourceBase then returns an
        // empty instance, not null.
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        // Name is taken from DisplayName and not through the name mapper.
        dest.Name = source.DisplayName;
        dest.IsMandatory = source.IsMandatory;
        dest.IsMandatoryEnabled = source.IsMandatoryEnabled;
        dest.IsHidden = source.IsHidden;
        dest.IsHiddenEnabled = source.IsHiddenEnabled;
        dest.IsSpecial = source.IsSpecial;
        dest.IsSpecialEnabled = source.IsSpecialEnabled;
        dest.IsUnique = source.IsUnique;
        dest.IsUniqueEnabled = source.IsUniqueEnabled;

        dest.IsIndexable = source.IsIndexable;
        dest.IsIndexableEnabled = source.IsIndexableEnabled;
        dest.IsDynamic = source.IsDynamic;
        dest.IsDynamicEnabled = source.IsDynamicEnabled;
        dest.IsDisplayedForSelection = source.IsDisplayedForSelection;
        dest.IsDisplayedForSelectionEnabled = source.IsDisplayedForSelection;
        dest.IsSetBeforeApplying = source.IsSetBeforeApplying;
        dest.IsSetBeforeApplyingEnabled = source.IsSetBeforeApplyingEnabled;
        dest.IsUsedInModelFamiliesDefault = source.IsUsedInModelFamiliesDefault;
        dest.IsUsedInModelFamiliesDefaultEnabled = source.IsUsedInModelFamiliesDefaultEnabled;
        // Read-only is the one value here that is computed rather than copied straight from
        // source; see the helper below.
        dest.IsReadOnly = IsReadOnly(source);
        dest.IsReadOnlyEnabled = source.IsReadOnlyEnabled;
        dest.Position = source.Position;
        dest.IsDefaultIfEmpty = source.IsDefaultIfEmpty;
        dest.IsDefaultIfEmptyEnabled = source.IsDefaultIfEmptyEnabled;
        dest.IsDefaultEnabled = source.IsDefaultEnabled;
        dest.IsNameManuallySet = source.IsNameManuallySet;
    }

    /// <summary>
    /// Приводит экземпляр IContractPropertySource к ContractPropertySourceBase.
    /// </summary>
    /// <param name="source">Источник IContractPropertySource.</param>
    /// <returns>ContractPropertySourceBase.</returns>
    public static IContractPropertySourceBase ToContractPropertySourceBase(this PolynomApi.IContractPropertySource source)
    {
        var dest = new ContractPropertySourceBase();
        Map(dest, source);
        return dest;
    }

    private static bool IsReadOnly(this PolynomApi.IContractPropertySource source)
    {
        // True when the source flag is set or when the absolute code is one of twelve fixed codes.
        // These combine the ClassificationItem, Document and ClassificationGroup concepts under
        // NameAndDescription with the DateModified, DateCreated, Creator and Editor definitions.
        // For example, a source with IsReadOnly false and AbsoluteCode
        // "c:@NameAndDescription::c:@Document::pd:@Creator" gives true. The comparisons are
        // ordinal and case-sensitive, and a null AbsoluteCode just fails every comparison.
        return source.IsReadOnly ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@ClassificationItem::pd:@DateModified" ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@Document::pd:@DateModified" ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@ClassificationGroup::pd:@DateModified" ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@ClassificationItem::pd:@DateCreated" ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@Document::pd:@DateCreated" ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@ClassificationGroup::pd:@DateCreated" ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@ClassificationItem::pd:@Creator" ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@Document::pd:@Creator" ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@ClassificationGroup::pd:@Creator" ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@ClassificationItem::pd:@Editor" ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@Document::pd:@Editor" ||
            source.AbsoluteCode == "c:@NameAndDescription::c:@ClassificationGroup::pd:@Editor";
    }
}
