using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition;

/// <summary>
/// Маппер для <see cref="IDateTimePropertyDefinition"/>.
/// </summary>
public static class DateTimePropertyDefinitionMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IDateTimePropertyDefinition dest, PolynomApi.IDateTimePropertyDefinition source)
    {
        // Null source leaves dest unchanged.
        if (source == null)
        {
            return;
        }

        // No date/time-specific fields are mapped; only the common definition fields are copied.
        PropertyDefinitionMapper.Map(dest, source);
    }

    /// <summary>
    /// Приводит экземпляр IDateTimePropertyDefinition к DateTimePropertyDefinition.
    /// </summary>
    /// <param name="source">Источник IDateTimePropertyDefinition.</param>
    /// <returns>DateTimePropertyDefinition.</returns>
    public static IDateTimePropertyDefinition ToDateTimePropertyDefinition(this PolynomApi.IDateTimePropertyDefinition source)
    {
        // Returns null for a null source instead of an empty definition.
        if (source == null)
        {
            return null;
        }

        var dest = new DateTimePropertyDefinition();
        Map(dest, source);
        return dest;
    }
}
