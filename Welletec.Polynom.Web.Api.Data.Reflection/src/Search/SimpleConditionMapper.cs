/*
 * Maps a simple search condition from the wrapper model to the client model. MapBase copies write
 * access, operation, options and the enabled flag. Map adds the shared condition fields via
 * ConditionMapper, then maps the target and value as references resolved against the supplied
 * property value container. ToSimpleCondition creates a new SimpleCondition and runs Map.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Search;

public static class SimpleConditionMapper
{
    public static void MapBase(this Welletec.Polynom.Web.Api.Client.Interfaces.ISimpleCondition dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISimpleCondition? source)
    {
        if (source == null!)
        {
            return;
        }

        HaveWriteAccessMapper.Map(dest, source);

        dest.Operation = source.Operation;
        dest.Options = source.Options;
        dest.Enabled = source.Enabled;
    }

    public static void Map(this Welletec.Polynom.Web.Api.Client.Interfaces.ISimpleCondition dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISimpleCondition? source, IPropertyValueContainer container)
    {
        if (source == null!)
        {
            return;
        }

        // MapBase is public and has its own null check, so it can also be called alone when only
        // the scalar settings are wanted.
        dest.MapBase(source);

        ConditionMapper.Map(dest, source, container);

        // A condition targets either a qualifier or a property definition. When a target qualifier
        // is present, only it is mapped and Definition is left unset; otherwise the definition is
        // mapped as a reference through the container.
        if (source.SearchConditionTargetQualifier == null)
        {
            dest.Definition = source.Definition.ToPropertyDefinitionRef(container);
        }
        else
        {
            dest.SearchConditionTargetQualifier = source.SearchConditionTargetQualifier.ToIdentifiableObject();
        }

        // The value is mapped in both branches, as a reference resolved through the same
        // container.
        dest.Value = source.Value.ToIdentifiableObjectRef(container);
    }

    public static Welletec.Polynom.Web.Api.Client.Interfaces.ISimpleCondition ToSimpleCondition(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.ISimpleCondition source, IPropertyValueContainer container)
    {
        var dest = new SimpleCondition();

        dest.Map(source, container);

        return dest;
    }
}
