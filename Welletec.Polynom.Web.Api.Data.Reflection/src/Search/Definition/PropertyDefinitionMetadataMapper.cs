/*
 * Copies property definition metadata from the wrapper model to the client API model: display
 * name, comparability, property type and the allowed compare operations.
 * ToPropertyDefinitionMetadata creates a PropertyDefinitionMetadata and fills it through Map.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Client.Enums;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;

public static class PropertyDefinitionMetadataMapper
{
    public static void Map(this Welletec.Polynom.Web.Api.Client.Interfaces.IPropertyDefinitionMetadata dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinitionMetadata source)
    {
        if (source == null!)
        {
            return;
        }

        dest.DisplayName = source.DisplayName;
        dest.IsComparable = source.IsComparable;
        // The wrapper's property type is cast by its underlying numeric value, so both enums must
        // keep matching values.
        dest.PropertyType = (PropertyType)source.PropertyType;

        // Entries are added to dest's existing collection, which must already be non-null. It is
        // not cleared first, so mapping twice onto the same dest adds each operation twice.
        foreach (var compareOperationMetadata in source.CompareOperationsMetadata)
        {
            dest.CompareOperationsMetadata.Add(compareOperationMetadata.ToCompareOperationMetadata());
        }
    }

    public static Welletec.Polynom.Web.Api.Client.Interfaces.IPropertyDefinitionMetadata ToPropertyDefinitionMetadata(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPropertyDefinitionMetadata source)
    {
        var dest = new PropertyDefinitionMetadata();

        dest.Map(source);

        return dest;
    }
}
