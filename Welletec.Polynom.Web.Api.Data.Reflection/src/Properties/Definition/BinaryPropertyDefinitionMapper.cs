using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using PolynomApi = Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties.Definition;

/// <summary>
/// Маппер для <see cref="IBinaryPropertyDefinition"/>.
/// </summary>
public static class BinaryPropertyDefinitionMapper
{
    /// <summary>
    /// Маппинг.
    /// </summary>
    /// <param name="dest">Экземпляр назначения.</param>
    /// <param name="source">Экземпляр источника.</param>
    public static void Map(this IBinaryPropertyDefinition dest, PolynomApi.IBinaryPropertyDefinition source)
    {
        // Null source leaves dest unchanged.
        if (source == null)
        {
            return;
        }

        // No binary-specific fields are mapped; only the common definition fields are copied.
        PropertyDefinitionMapper.Map(dest, source);
    }

    /// <summary>
    /// Приводит экземпляр IBinaryPropertyDefinition к BinaryPropertyDefinition.
    /// </summary>
    /// <param name="source">Источник IBinaryPropertyDefinition.</param>
    /// <returns>BinaryPropertyDefinition.</returns>
    public static IBinaryPropertyDefinition ToBinaryPropertyDefinition(this PolynomApi.IBinaryPropertyDefinition source)
    {
        // Returns null for a null source instead of an empty definition.
        if (source == null)
        {
            return null;
        }

        var dest = new BinaryPropertyDefinition();
        Map(dest, source);
        return dest;
    }
}
