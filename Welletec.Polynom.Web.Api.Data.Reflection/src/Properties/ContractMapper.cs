using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IContract"/>.
/// </summary>
public static class ContractMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IContract dest, PolynomApi.IContract source)
    {
        // Null source returns early, leaving ContractPropertySources as created by the
        // destination.
        if (source == null)
        {
            return;
        }

        // Base contract fields are filled before the property sources are appended.
        ContractBaseMapper.Map(dest, source);

        // Items are appended to whatever dest already holds, so mapping twice onto the same
        // instance duplicates them; ContractPropertySources must not be null.
        foreach (var contractPropertySource in source.ContractPropertySources)
        {
            // No container is passed here, so linked values, units and references are not
            // registered for contract sources.
            dest.ContractPropertySources.Add(contractPropertySource.ToContractPropertySource());
        }
    }

    /// <summary>
    /// Приводит экземпляр IContract к Contract.
    /// </summary>
    /// <param name="source">Источник IContract.</param>
    /// <returns>Contract.</returns>
    public static IContract ToContract(this PolynomApi.IContract source)
    {
        var dest = new Contract();
        Map(dest, source);
        return dest;
    }
}
