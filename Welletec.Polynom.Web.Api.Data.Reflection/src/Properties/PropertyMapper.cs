using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IProperty"/>.
/// </summary>
public static class PropertyMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IProperty dest, PolynomApi.IProperty source)
    {
    }

    /// <summary>
    /// Приводит экземпляр IProperty к Property.
    /// </summary>
    /// <param name="source">Источник IProperty.</param>
    /// <returns>Property.</returns>
    public static IProperty ToProperty(this PolynomApi.IProperty source)
    {
        // Map copies nothing, so a non-null source always yields a Property with default fields.
        if (source == null)
        {
            return null;
        }

        var dest = new Property();
        Map(dest, source);
        return dest;
    }
}
