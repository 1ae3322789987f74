using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IPropertyValue"/>.
/// </summary>
public static class PropertyValueMapper
{
    /// <summary>
    /// Маппинг базовых свойств.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void MapBase(this IPropertyValue dest, PolynomApi.IPropertyValue source)
    {
        // Null source leaves dest unchanged.
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        // The identifier is stored as a string via its ToString form, overwriting any Id set by
        // the mapper above.
        dest.Id = source.Id.ToString();
        dest.Type = (PropertyType)source.Type;
    }

    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IPropertyValue dest, PolynomApi.IPropertyValue source)
    {
        // Null source leaves dest unchanged.
        if (source == null)
        {
            return;
        }

        MapBase(dest, source);

        // The definition is kept only as an identifiable reference, not a full mapping, avoiding
        // recursion into definitions.
        dest.Definition = source.Definition.ToIdentifiableObject();
    }

    /// <summary>
    /// Приводит экземпляр IPropertyValue к PropertyValue.
    /// </summary>
    /// <param name="source">Источник IPropertyValue.</param>
    /// <returns>PropertyValue.</returns>
    public static IPropertyValue ToPropertyValue(this PolynomApi.IPropertyValue source)
    {
        // Returns null for a null source, so ContractPropertySource.DefaultPropertyValue can be
        // null.
        if (source == null)
        {
            return null;
        }

        var dest = new PropertyValue();
        Map(dest, source);
        return dest;
    }
}
