/*
 * Maps a wrapper property definition onto a web-API PropertyDefinition in two layers. MapBase
 * copies identity, code, absolute code, description, name, write access and type. Map adds the
 * owner groups and the default value as identifiable references. The typed definition mappers call
 * Map, and ToPropertyDefinition returns a new object, empty for a null source.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IPropertyDefinition"/>.
/// </summary>
public static class PropertyDefinitionMapper
{
    /// <summary>
    /// Базовый маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void MapBase(this IPropertyDefinition dest, PolynomApi.IPropertyDefinition source)
    {
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);
        HaveDescriptionMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.Type = (PropertyType)source.Type;
    }

    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IPropertyDefinition dest, PolynomApi.IPropertyDefinition source)
    {
        if (source == null)
        {
            return;
        }

        // The scalar fields come first, and then the references are added on top.
        MapBase(dest, source);

        dest.OwnerBaseGroup = source.OwnerBaseGroup.ToIdentifiableObject();
        dest.OwnerGroup = source.OwnerGroup.ToIdentifiableObject();
        // PropertyValueDataMapper returns null unless the default value is an IApiObject, so any
        // other kind of value leaves DefaultPropertyValue null.
        dest.DefaultPropertyValue = PropertyValueDataMapper.ToIdentifiableObject(source.DefaultPropertyValue);
    }

    /// <summary>
    /// Приводит экземпляр IPropertyDefinition к PropertyDefinition.
    /// </summary>
    /// <param name="source">Источник IPropertyDefinition.</param>
    /// <returns>PropertyDefinition.</returns>
    public static IPropertyDefinition ToPropertyDefinition(this PolynomApi.IPropertyDefinition source)
    {
        var dest = new PropertyDefinition();
        Map(dest, source);
        return dest;
    }
}
