using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;
using System.Linq;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Responses.PropertyOwners;

/// <summary>
/// Mapper for <see cref="PropertyResponse"/>
/// </summary>
public static class PropertyResponseMapper
{
    /// <summary>
    /// Creates and maps response of properties owner to <see cref="PropertyResponse"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <param name="propertyDefinition">Property definition</param>
    /// <param name="contract">Contract</param>
    /// <returns>Created object of type <see cref="IPropertyResponse"/></returns>
    public static IPropertyResponse ToPropertyResponse(
        this IPropertyOwner source, IIdentifiableObject propertyDefinition, IIdentifiableObject contract)
    {
        var result = new PropertyResponse();

        Map(result, source, propertyDefinition, contract);

        return result;
    }

    /// <summary>
    /// Maps source to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    /// <param name="propertyDefinition">Property definition</param>
    /// <param name="contract">Contract</param>
    public static void Map(
        this IPropertyResponse dest, IPropertyOwner? source, IIdentifiableObject propertyDefinition, IIdentifiableObject contract)
    {
        // A null source leaves dest untouched, so its collections keep whatever they held before;
        // callers get no error.
        if (source is null) return;

        // These four collections are fresh on each call; the conversions below write into them
        // through dest.
        dest.Definitions = new AblePropertyDefinitions();
        dest.MeasureEntities = new AbleMeasureEntities();
        dest.MeasureUnits = new AbleMeasureUnits();
        dest.Values = new AblePropertyValues();

        // AllContracts is replaced, not appended to, so a reused destination carries over no
        // contracts from an earlier call.
        dest.AllContracts = [];

        // Only the one requested contract is taken from the source, matched by ObjectId alone; if
        // the owner lacks it, AllContracts stays empty.
        var contractFromSource = source.AllContracts
            .FirstOrDefault(x => x.ObjectId == contract.ObjectId);

        if (contractFromSource is not null)
            dest.AllContracts.Add(contractFromSource.ToContractRef(dest));

        foreach (var property in source.Properties)
        {
            // A property is kept only when definition id, definition type and contract id all
            // match, so at most the one requested property is returned per contract.
            if (property.Definition.ObjectId == propertyDefinition.ObjectId
                && (int)property.Definition.ObjectType == (int)propertyDefinition.TypeId
                && property.Contract.ObjectId == contract.ObjectId)
            {
                // The definition mappers add to Definitions, so the returned reference is not added again.
                property.Definition.ToPropertyDefinitionRef(dest);
                // The value conversion receives dest and its result is not stored here, so it adds
                // itself to the response collections.
                property.Value.ToPropertyValueRef(dest);
            }
        }

        var firstContract = dest.AllContracts.FirstOrDefault();

        // The contract's property list is cut down to the single requested definition. Single
        // throws if none or more than one entry matches, so the contract must hold that definition
        // exactly once.
        if (firstContract is not null)
            firstContract.Properties =
                [
                    firstContract.Properties
                        .Single(x => x.PropertySource.Definition.ObjectId == propertyDefinition.ObjectId && x.PropertySource.Definition.TypeId == propertyDefinition.TypeId)
                ];
    }
}
