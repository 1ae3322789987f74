using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition;

/// <summary>
/// Маппер для <see cref="IBooleanPropertyDefinition"/>.
/// </summary>
public static class BooleanPropertyDefinitionMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IBooleanPropertyDefinition dest, PolynomApi.IBooleanPropertyDefinition source)
    {
        // Null source leaves dest unchanged.
        if (source == null)
        {
            return;
        }

        // No boolean-specific fields are mapped; only the common definition fields are copied.
        PropertyDefinitionMapper.Map(dest, source);
    }

    /// <summary>
    /// Приводит экземпляр IBooleanPropertyDefinition к BooleanPropertyDefinition.
    /// </summary>
    /// <param name="source">Источник IBooleanPropertyDefinition.</param>
    /// <returns>BooleanPropertyDefinition.</returns>
    public static IBooleanPropertyDefinition ToBooleanPropertyDefinition(this PolynomApi.IBooleanPropertyDefinition source)
    {
        // Returns null for a null source instead of an empty definition.
        if (source == null)
        {
            return null;
        }

        var dest = new BooleanPropertyDefinition();
        Map(dest, source);
        return dest;
    }
}
