using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IPropertyDefinitionGroup"/>.
/// </summary>
public static class PropertyDefinitionGroupMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IPropertyDefinitionGroup dest, IPropDefGroup source)
    {
        // Null source leaves dest unchanged.
        if (source == null)
        {
            return;
        }

        // Copies identity, name, icon and write access.
        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIconMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
    }

    /// <summary>
    /// Приводит экземпляр IPropertyDefinitionGroup к PropertyDefinitionGroup.
    /// </summary>
    /// <param name="source">Источник IPropertyDefinitionGroup.</param>
    /// <returns>PropertyDefinitionGroup.</returns>
    public static IPropertyDefinitionGroup ToPropertyDefinitionGroup(this IPropDefGroup source)
    {
        // No null check: a null source yields an empty PropertyDefinitionGroup rather than null.
        var dest = new PropertyDefinitionGroup();
        Map(dest, source);
        return dest;
    }
}
