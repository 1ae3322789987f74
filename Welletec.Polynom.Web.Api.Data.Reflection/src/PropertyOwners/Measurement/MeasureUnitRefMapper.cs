/*
 * Converts a wrapper measure unit into the client model and registers it in the measure-entity
 * container. The Map extension copies identity, name, code, write access, designations, OKEI data
 * and conversion factors, then links the owning entity through the container. ToMeasureUnitRef
 * does not use that Map; it fills the new unit with MeasureUnitMapper instead.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;

public static class MeasureUnitRefMapper
{
    public static void Map(
        this IMeasureUnit dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit source,
        IMeasureEntityContainer container)
    {
        // A null source returns before any field is copied.
        if (source is null) return;

        // Map base properties
        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        // Map MeasureUnit-specific properties with type conversions
        dest.Uid = source.Id;
        dest.Designation = source.Designation;
        dest.LiteralDesignation = source.LiteralDesignation;
        dest.CodeOkei = source.CodeOkei;
        dest.IsBasic = source.IsBasic;
        // The factor and offset relative to the basic unit are copied unchanged; no unit
        // conversion is done here.
        dest.FromBasicFactor = source.FromBasicFactor;
        dest.FromBasicOffset = source.FromBasicOffset;
        dest.InternationalDesignationOkei = source.InternationalDesignationOkei;
        dest.InternationalLiteralDesignation = source.InternationalLiteralDesignation;
        // Each call converts the owning entity anew and adds it to MeasureEntities. That
        // conversion also runs ToMeasureUnitRef for the entity's basic unit and for each of its
        // units.
        dest.MeasureEntity = source.MeasureEntity.ToMeasureEntityRef(container);
    }

    public static IMeasureUnit ToMeasureUnitRef(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit source, IMeasureEntityContainer container)
    {
        // A null source returns null and adds nothing to MeasureUnits.
        if (source is null) return null;

        var dest = new MeasureUnit();
        // MeasureUnitMapper receives no container, so this path does not convert the owning entity
        // through the container.
        MeasureUnitMapper.Map(dest, source);
        container.MeasureUnits.Add(dest);
        return dest;
    }
}
