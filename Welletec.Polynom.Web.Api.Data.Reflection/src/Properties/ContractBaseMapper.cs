using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IContractBase"/>.
/// </summary>
public static class ContractBaseMapper
{
    /// <summary>
    /// Код контракта собственных свойств Системы.
    /// </summary>
    public const string CodeOwn = "@Own";

    /// <summary>
    /// Определяет является ли контракт контрактом собственных свойств Системы (<see cref="CodeOwn"/>).
    /// </summary>
    /// <param name="source">Контракт.</param>
    /// <returns>True если является контрактом собственных свойств Системы, иначе false.</returns>
    public static bool IsOwn(this PolynomApi.IContract source)
    {
        // A null contract is treated as not own instead of throwing.
        if (source == null)
        {
            return false;
        }

        // Ordinal, case-sensitive comparison: "@own" does not match.
        return source.Code == CodeOwn;
    }

    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IContractBase dest, PolynomApi.IContract source)
    {
        // Null source leaves dest unchanged; ToContractBase then returns an empty ContractBase,
        // never null.
        if (source == null)
        {
            return;
        }

        // Each mapper copies one independent aspect, so their order does not matter as long as
        // none overwrites another's fields.
        IdentifiableObjectMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        HaveDescriptionMapper.Map(dest, source);
        CanBeSystemObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
    }

    /// <summary>
    /// Приводит экземпляр IContract к ContractBase.
    /// </summary>
    /// <param name="source">Источник IContract.</param>
    /// <returns>ContractBase.</returns>
    public static IContractBase ToContractBase(this PolynomApi.IContract source)
    {
        var dest = new ContractBase();

        Map(dest, source);

        return dest;
    }
}
