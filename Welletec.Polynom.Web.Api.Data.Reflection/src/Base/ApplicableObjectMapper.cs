/*
 * Builds ApplicableObject transfer models from library objects by copying identity, applicability
 * and, when the source has one, a name. Both public overloads create a new ApplicableObject and
 * fill it through the private Map. The IApiObject overload uses that path only for applicable
 * sources and otherwise copies identity and name alone.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

/// <summary>
/// Маппер объекта <see cref="IApplicableObject"/>.
/// </summary>
public static class ApplicableObjectMapper
{
    private static void Map(this IApplicableObject dest, IApplicableApiObject source)
    {
        // A null source leaves dest untouched, so ToApplicableObject on a null
        // IApplicableApiObject returns an empty ApplicableObject, not null.
        if (source == null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveApplicabilityMapper.Map(dest, source);
        // The name is optional: a source that is not IAbleToHaveName leaves dest's name at its
        // default.
        if (source is IAbleToHaveName name)
        {
            HaveNameMapper.Map(dest, name);
        }
    }

    /// <summary>
    /// Преобразовать к <see cref="IApplicableObject"/>.
    /// </summary>
    /// <param name="source"><see cref="IApplicableApiObject"/>.</param>
    /// <returns><see cref="IApplicableObject"/>.</returns>
    public static IApplicableObject ToApplicableObject(this IApplicableApiObject source)
    {
        var result = new ApplicableObject();
        result.Map(source);
        return result;
    }

    /// <summary>
    /// Преобразовать к <see cref="IApplicableObject"/>.
    /// </summary>
    /// <param name="source"><see cref="IApiObject"/>.</param>
    /// <returns><see cref="IApplicableObject"/>.</returns>
    public static IApplicableObject ToApplicableObject(this IApiObject source)
    {
        var result = new ApplicableObject();
        if (source is IApplicableApiObject applicableApiObject)
        {
            result.Map(applicableApiObject);
        }
        else
        {
            // Sources without applicability get identity and, if present, a name; their
            // applicability fields keep their defaults.
            IdentifiableObjectMapper.Map(result, source);
            if (source is IAbleToHaveName nameOwner)
            {
                HaveNameMapper.Map(result, nameOwner);
            }
        }

        return result;
    }
}
