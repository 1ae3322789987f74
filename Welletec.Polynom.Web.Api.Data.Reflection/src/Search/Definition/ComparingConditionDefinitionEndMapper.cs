/*
 * Copies one end of a comparing condition definition from the wrapper interface onto the client
 * API interface. Map fills an existing destination, and ToComparingConditionDefinitionEnd creates
 * a new ComparingConditionDefinitionEnd and fills it. The base mappers set identity and write
 * access first, then the end's own references and property qualifiers are copied.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;

public static class ComparingConditionDefinitionEndMapper
{
    public static void Map(this Welletec.Polynom.Web.Api.Client.Interfaces.IComparingConditionDefinitionEnd dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionDefinitionEnd source)
    {
        // A null source leaves dest untouched, so a freshly created dest keeps its defaults.
        if (source == null!)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);

        HaveWriteAccessMapper.Map(dest, source);

        // Both related definitions are carried over only as identifiable-object references through
        // ToIdentifiableObject, not mapped in full.
        dest.ComparingConditionDefinition = source.ComparingConditionDefinition.ToIdentifiableObject();
        dest.LinkDefinitionEnd = source.LinkDefinitionEnd.ToIdentifiableObject();

        // The qualifier list is replaced rather than appended to, so mapping twice onto the same
        // dest does not duplicate entries.
        dest.PropertyQualifiers = [];

        foreach (var propertyQualifier in source.PropertyQualifiers)
        {
            dest.PropertyQualifiers.Add(propertyQualifier.ToSearchPropertyQualifier());
        }
    }

    public static Welletec.Polynom.Web.Api.Client.Interfaces.IComparingConditionDefinitionEnd ToComparingConditionDefinitionEnd(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionDefinitionEnd source)
    {
        var dest = new ComparingConditionDefinitionEnd();

        dest.Map(source);

        return dest;
    }
}
