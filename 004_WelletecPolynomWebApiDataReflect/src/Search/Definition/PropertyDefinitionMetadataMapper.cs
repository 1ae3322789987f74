using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Metadata;
using Welletec.Polynom.Web.Api.Data.Models.Metadata;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;

public static class PropertyDefinitionMetadataMapper
{
    /// <summary>
    /// Null source leaves dest untouched.
    /// </summary>
    public static void Map(this Welletec.Polynom.Web.Api.Data.Interfaces.Models.Metadata.IPropertyDefinitionMetadata dest, Welletec.Polynom.Api.IPropertyDefinitionMetadata source)
    {
        if (source == null!)
        {
            return;
        }

        dest.DisplayName = source.DisplayName;
        dest.IsComparable = source.IsComparable;
        dest.PropertyType = source.PropertyType;

        // Entries are appended to dest's existing collection, which must already exist. Calling
        // Map twice on the same dest duplicates the operation entries.
        foreach (var compareOperationMetadata in source.CompareOperationsMetadata)
        {
            dest.CompareOperationsMetadata.Add(compareOperationMetadata.ToCompareOperationMetadata());
        }
    }

    public static Welletec.Polynom.Web.Api.Data.Interfaces.Models.Metadata.IPropertyDefinitionMetadata ToPropertyDefinitionMetadata(this Welletec.Polynom.Api.IPropertyDefinitionMetadata source)
    {
        var dest = new PropertyDefinitionMetadata();

        dest.Map(source);

        return dest;
    }
}
