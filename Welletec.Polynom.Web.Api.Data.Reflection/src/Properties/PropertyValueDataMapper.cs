using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Properties;

/// <summary>
/// Маппер для <see cref="IPropertyValueData"/>.
/// </summary>
public static class PropertyValueDataMapper
{
    /// <summary>
    /// Приводит экземпляр IPropertyValueData к IdentifiableObject.
    /// </summary>
    /// <param name="source">Источник IPropertyValueData.</param>
    /// <returns>IdentifiableObject.</returns>
    public static IIdentifiableObject ToIdentifiableObject(this IPropertyValueData source)
    {
        // Null input gives null.
        if (source == null)
        {
            return null;
        }

        // Only values that are also API objects can become an identifiable reference.
        if (source is IApiObject apiObject)
        {
            return apiObject.ToIdentifiableObject();
        }

        // Any other implementation maps to null instead of throwing.
        return null;
    }
}
