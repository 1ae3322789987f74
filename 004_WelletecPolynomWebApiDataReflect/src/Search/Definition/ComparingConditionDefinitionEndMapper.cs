using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Search;
using Welletec.Polynom.Web.Api.Data.Models.Search;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;

public static class ComparingConditionDefinitionEndMapper
{
    /// <summary>
    /// Null source leaves dest untouched. The definition and link end are reduced to plain
    /// identifiable objects, not full models.
    /// </summary>
    public static void Map(this Welletec.Polynom.Web.Api.Data.Interfaces.Models.Search.IComparingConditionDefinitionEnd dest, Welletec.Polynom.Api.IComparingConditionDefinitionEnd source)
    {
        if (source == null!)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);

        HaveWriteAccessMapper.Map(dest, source);

        dest.ComparingConditionDefinition = source.ComparingConditionDefinition.ToIdentifiableObject();
        dest.LinkDefinitionEnd = source.LinkDefinitionEnd.ToIdentifiableObject();

        // The qualifier list is replaced on each call, so mapping twice does not duplicate
        // entries. It stays empty if the source has no qualifiers.
        dest.PropertyQualifiers = [];

        foreach (var propertyQualifier in source.PropertyQualifiers)
        {
            dest.PropertyQualifiers.Add(propertyQualifier.ToSearchPropertyQualifier());
        }
    }

    public static Welletec.Polynom.Web.Api.Data.Interfaces.Models.Search.IComparingConditionDefinitionEnd ToComparingConditionDefinitionEnd(
        this Welletec.Polynom.Api.IComparingConditionDefinitionEnd source)
    {
        var dest = new ComparingConditionDefinitionEnd();

        dest.Map(source);

        return dest;
    }
}
