/*
 * Extension methods fill an API additional-properties model from a wrapper property. The model
 * gets the property's display name, and its value is turned into an object reference that is
 * resolved through the property-owner container. ToAdditionalProperties creates a new model and
 * hands the copying to Map.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Models.Base;
using IProperty = Welletec.Polynom.Wrapper.FullMdm.Interfaces.IProperty;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.AllPartSizes;

public static class AdditionalPropertiesMapper
{
    /// <summary>
    /// Does nothing for a null source, so the destination keeps whatever values it already had.
    /// </summary>
    public static void Map(this IAdditionalProperties dest, IProperty? source, IPropertyOwnerContainer container)
    {
        if (source == null)
            return;

        dest.Name = source.DisplayName;
        // When the value yields no reference, the shared default object is stored instead, so
        // Value is never left null after a successful map.
        dest.Value = source.Value.ToIdentifiableObjectRef(container) ?? IdentifiableObject.DefaultObject;
    }

    public static IAdditionalProperties ToAdditionalProperties(this IProperty? source, IPropertyOwnerContainer container)
    {
        if (source == null)
            return new AdditionalProperties();

        var result = new AdditionalProperties();
        Map(result, source, container);
        return result;
    }
}
