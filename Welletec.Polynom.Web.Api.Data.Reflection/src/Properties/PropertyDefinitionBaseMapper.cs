/*
 * Copies the summary fields of a wrapper property definition into a web-API
 * PropertyDefinitionBase: identity, name, code, absolute code, write access and type.
 * ToPropertyDefinitionBase returns null for a null source instead of an empty object.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IPropertyDefinitionBase"/>.
/// </summary>
public static class PropertyDefinitionBaseMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IPropertyDefinitionBase dest, PolynomApi.IPropertyDefinition source)
    {
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        // The type is cast numerically, so the wrapper enum and PropertyType must keep the same
        // underlying values for the result to mean the same type.
        dest.Type = (PropertyType)source.Type;
    }

    /// <summary>
    /// Приводит экземпляр IPropertyDefinition к PropertyDefinitionBase.
    /// </summary>
    /// <param name="source">Источник IPropertyDefinition.</param>
    /// <returns>PropertyDefinitionBase.</returns>
    public static IPropertyDefinitionBase ToPropertyDefinitionBase(this PolynomApi.IPropertyDefinition source)
    {
        if (source == null)
        {
            return null;
        }

        var dest = new PropertyDefinitionBase();
        Map(dest, source);
        return dest;
    }
}
