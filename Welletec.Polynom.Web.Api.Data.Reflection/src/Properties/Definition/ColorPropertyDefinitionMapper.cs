using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition;

/// <summary>
/// Маппер для <see cref="IColorPropertyDefinition"/>.
/// </summary>
public static class ColorPropertyDefinitionMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IColorPropertyDefinition dest, PolynomApi.IColorPropertyDefinition source)
    {
        // Null source leaves dest unchanged.
        if (source == null)
        {
            return;
        }

        // No color-specific fields are mapped; only the common definition fields are copied.
        PropertyDefinitionMapper.Map(dest, source);
    }

    /// <summary>
    /// Приводит экземпляр IColorPropertyDefinition к ColorPropertyDefinition.
    /// </summary>
    /// <param name="source">Источник IColorPropertyDefinition.</param>
    /// <returns>ColorPropertyDefinition.</returns>
    public static IColorPropertyDefinition ToColorPropertyDefinition(this PolynomApi.IColorPropertyDefinition source)
    {
        // Returns null for a null source instead of an empty definition.
        if (source == null)
        {
            return null;
        }

        var dest = new ColorPropertyDefinition();
        Map(dest, source);
        return dest;
    }
}
