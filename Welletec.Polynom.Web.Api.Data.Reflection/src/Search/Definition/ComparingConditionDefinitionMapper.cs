/*
 * Maps a comparing condition definition from the wrapper model to the client API model. Map runs
 * the base mappers for identity, name, code and write access, copies the scalar settings, and then
 * maps the Destination and Source ends through ComparingConditionDefinitionEndMapper.
 * ToComparingConditionDefinition wraps this around a new ComparingConditionDefinition.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search.Definition;

public static class ComparingConditionDefinitionMapper
{
    public static void Map(this Welletec.Polynom.Web.Api.Client.Interfaces.IComparingConditionDefinition dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionDefinition source)
    {
        if (source == null!)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);

        HaveNameMapper.Map(dest, source);

        HaveCodeMapper.Map(dest, source);

        HaveWriteAccessMapper.Map(dest, source);

        dest.Operation = source.Operation;
        dest.Options = source.Options;
        dest.IsMandatory = source.IsMandatory;

        // Each end becomes a new object. If an end is null, the end mapper's null check leaves
        // that new object at its defaults, so Destination and Source are not set to null.
        dest.Destination = source.Destination.ToComparingConditionDefinitionEnd();
        dest.Source = source.Source.ToComparingConditionDefinitionEnd();
    }

    public static Welletec.Polynom.Web.Api.Client.Interfaces.IComparingConditionDefinition ToComparingConditionDefinition(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IComparingConditionDefinition source)
    {
        var dest = new ComparingConditionDefinition();

        dest.Map(source);

        return dest;
    }
}
