/*
 * Maps a wrapper property source onto a web-API PropertySource. It copies the shared identity
 * fields, the definition with its items and the linked flag. It also adds the owner contract, the
 * link end and the linked concept property source as references. ToPropertySource returns a new
 * object, empty for a null source.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IPropertySource"/>.
/// </summary>
public static class PropertySourceMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IPropertySource dest, PolynomApi.IPropertySource source)
    {
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveAbsoluteCodeMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        dest.Definition = source.Definition.ToPropertyDefinitionWithItems();
        dest.IsLinked = source.IsLinked;

        // A linked source without its own definition borrows the definition from the property
        // source of its linked concept property source, replacing the value set above. This path
        // needs LinkedConceptPropertySource and its PropertySource to be present.
        if (dest.IsLinked && source.Definition == null)
        {
            dest.Definition = source.LinkedConceptPropertySource.PropertySource.Definition.ToPropertyDefinitionWithItems();
        }

        dest.OwnerContract = source.OwnerContract.ToNamedObject();
        dest.LinkDefinitionEnd = source.LinkDefinitionEnd.ToNamedObject();
        dest.LinkedConceptPropertySource = source.LinkedConceptPropertySource.ToIdentifiableObject();
    }

    /// <summary>
    /// Приводит экземпляр IPropertySource к PropertySource.
    /// </summary>
    /// <param name="source">Источник IPropertySource.</param>
    /// <returns>PropertySource.</returns>
    public static IPropertySource ToPropertySource(this PolynomApi.IPropertySource source)
    {
        var dest = new PropertySource();
        Map(dest, source);
        return dest;
    }
}
