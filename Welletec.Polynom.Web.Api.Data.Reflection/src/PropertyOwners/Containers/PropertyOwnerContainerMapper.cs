using System.Linq;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Definition;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Values;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Containers;

/// <summary>
/// Builds the shared container for a property owner: contracts, definitions, measurements and
/// values.
/// </summary>
public static class PropertyOwnerContainerMapper
{
    public static void Map(
        this IPropertyOwnerContainer dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner source)
    {
        // A null source leaves every collection of dest unset, not empty.
        if (source is null) return;

        // Initialize collections in dest
        dest.Definitions = new AblePropertyDefinitions();
        // These collections are created before contracts are converted, so anything added to them
        // during conversion is kept.
        dest.MeasureEntities = new AbleMeasureEntities();
        dest.MeasureUnits = new AbleMeasureUnits();
        dest.Values = new AblePropertyValues();

        // Map AllContracts collection
        var allContractsList = source.AllContracts.ToList();
        // Contracts are converted against dest, so they may add to the collections above.
        dest.AllContracts = source.AllContracts.Select(c => c.ToContractRef(dest)).ToList();

        // Each property adds one definition, plus one value when the property has a value.
        foreach(var property in source.Properties)
        {
            // The definition mappers add to Definitions, so the returned reference is not added again.
            property.Definition.ToPropertyDefinitionRef(dest);

            // The returned value is dropped because the conversion already stores it in the
            // container.
            property.Value.ToPropertyValueRef(dest);
        }
    }

    /// <summary>
    /// Creates a new container for one property owner; a null source yields a container with unset
    /// collections.
    /// </summary>
    public static IPropertyOwnerContainer ToPropertyOwnerContainer(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyOwner source)
    {
        var dest = new PropertyOwnerContainer();
        dest.Map(source);
        return dest;
    }
}
