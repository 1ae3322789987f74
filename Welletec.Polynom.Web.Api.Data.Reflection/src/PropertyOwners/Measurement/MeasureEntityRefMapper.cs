/*
 * Converts a wrapper measure entity into the client model and registers the entity, its basic unit
 * and each listed unit in the shared measure-entity container. Units are converted through
 * MeasureUnitRefMapper, which adds each one to MeasureUnits itself.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.PropertyOwners.Measurement;

public static class MeasureEntityRefMapper
{
    public static void Map(
        this IMeasureEntity dest,
        Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity source,
        IMeasureEntityContainer container)
    {
        // A null source returns early, leaving dest with only its default values.
        if (source is null) return;

        // Map base properties
        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        // Map MeasureEntity-specific properties with type conversions
        dest.Uid = source.Id;
        // BasicUnit becomes a fresh MeasureUnit added to MeasureUnits. Nothing checks for an equal
        // unit already there, so a basic unit that is also listed in Units is added twice.
        if (source.BasicUnit is not null)
        {
            dest.BasicUnit = source.BasicUnit.ToMeasureUnitRef(container);
        }

        if (source.Units is not null)
        {
            // Converted units are only added to MeasureUnits; their returned references are not
            // attached to dest.
            foreach (var unit in source.Units)
            {
                unit.ToMeasureUnitRef(container);
            }
        }
    }

    public static IMeasureEntity ToMeasureEntityRef(
        this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity source,
        IMeasureEntityContainer container)
    {
        // There is no null check here. With a null source Map returns early, yet an empty
        // MeasureEntity is still added to MeasureEntities and returned.
        var dest = new MeasureEntity();
        dest.Map(source, container);
        // The entity is added after Map, so its units appear in MeasureUnits before the entity
        // appears in MeasureEntities.
        container.MeasureEntities.Add(dest);
        return dest;
    }
}
