using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IPropertyDefinitionCatalog"/>.
/// </summary>
public static class PropertyDefinitionCatalogMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IPropertyDefinitionCatalog dest, IPropDefCatalog source)
    {
        // Null source leaves dest unchanged.
        if (source == null)
        {
            return;
        }

        // Only identity, icon and write access are copied; no name or code mapper is applied.
        IdentifiableObjectMapper.Map(dest, source);
        HaveIconMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
    }

    /// <summary>
    /// Приводит экземпляр IPropertyDefinitionCatalog к PropertyDefinitionCatalog.
    /// </summary>
    /// <param name="source">Источник IPropertyDefinitionCatalog.</param>
    /// <returns>PropertyDefinitionCatalog.</returns>
    public static IPropertyDefinitionCatalog ToPropertyDefinitionCatalog(this IPropDefCatalog source)
    {
        // No null check: a null source yields an empty PropertyDefinitionCatalog rather than null.
        var dest = new PropertyDefinitionCatalog();
        Map(dest, source);
        return dest;
    }
}
