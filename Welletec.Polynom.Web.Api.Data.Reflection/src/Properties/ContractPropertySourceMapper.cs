/*
 * Extends the contract property source base mapping with the nested property source, the default
 * measure unit and the default property value, each converted by its own mapper.
 * ToContractPropertySource wraps this in a new ContractPropertySource, and
 * ConceptPropertySourceMapper builds on this mapping.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IContractPropertySource"/>.
/// </summary>
public static class ContractPropertySourceMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IContractPropertySource dest, PolynomApi.IContractPropertySource source)
    {
        if (source == null)
        {
            return;
        }

        ContractPropertySourceBaseMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        // A null PropertySource still yields a PropertySource object, because
        // PropertySourceMapper.Map returns early and leaves the new instance empty.
        dest.PropertySource = source.PropertySource.ToPropertySource();
        dest.DefaultMeasureUnit = MeasureUnitMapper.ToMeasureUnit(source.DefaultMeasureUnit);
        // ToPropertyValue returns null for a null default value, so DefaultPropertyValue can be
        // null here.
        dest.DefaultPropertyValue = PropertyValueMapper.ToPropertyValue(source.DefaultPropertyValue);
    }

    /// <summary>
    /// Приводит экземпляр IContractPropertySource к ContractPropertySource.
    /// </summary>
    /// <param name="source">Источник IContractPropertySource.</param>
    /// <returns>ContractPropertySource.</returns>
    public static IContractPropertySource ToContractPropertySource(this PolynomApi.IContractPropertySource source)
    {
        var dest = new ContractPropertySource();
        Map(dest, source);
        return dest;
    }
}
