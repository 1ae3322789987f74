/*
 * Copies identity, id and write access from a wrapper property qualifier into a web-API
 * PropertyQualifier. The name is copied only when the source also implements IAbleToHaveName.
 * ToPropertyQualifier returns null for a null source.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IPropertyQualifier"/>.
/// </summary>
public static class PropertyQualifierMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IPropertyQualifier dest, PolynomApi.IPropertyQualifier source)
    {
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        // A qualifier without the name interface keeps the default Name of the new object.
        if (source is PolynomApi.IAbleToHaveName qualifier)
        {
            HaveNameMapper.Map(dest, qualifier);
        }
    }

    /// <summary>
    /// Приводит экземпляр IPropertyQualifier к PropertyQualifier.
    /// </summary>
    /// <param name="source">Источник IPropertyQualifier.</param>
    /// <returns>PropertyQualifier.</returns>
    public static IPropertyQualifier ToPropertyQualifier(this PolynomApi.IPropertyQualifier source)
    {
        if (source == null)
        {
            return null;
        }

        var dest = new PropertyQualifier();
        Map(dest, source);
        return dest;
    }
}
