/*
 * Maps a wrapper measure unit to the client model and recognises one fixed unit by its identifier.
 * Map fills the base fields and copies the Id into Uid. It keeps the factor and offset as their
 * source values rather than strings, and adds a back-reference to the owning measure entity.
 */
using System;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;

public static class MeasureUnitMapper
{
    /// <summary>
    /// Identifier that IdDimensionlessUnit compares a unit's Id against.
    /// </summary>
    public static Guid DimensionlessUnitUid = Guid.Parse("487d5498-fdaf-4596-b1cb-8352fbdcf067");

    public static bool IdDimensionlessUnit(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit dest)
    {
        // A plain Guid equality check; no other field of the unit is consulted.
        return dest.Id == DimensionlessUnitUid;
    }

    public static void Map(this IMeasureUnit dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit source)
    {
        if (source is null) return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);

        dest.Uid = source.Id;

        dest.Designation = source.Designation;
        dest.LiteralDesignation = source.LiteralDesignation;
        dest.CodeOkei = source.CodeOkei;
        dest.IsBasic = source.IsBasic;
        // Assigned directly, unlike AllMeasureUnitMapper, which formats these values as
        // invariant-culture strings.
        dest.FromBasicFactor = source.FromBasicFactor;
        dest.FromBasicOffset = source.FromBasicOffset;
        dest.InternationalDesignationOkei = source.InternationalDesignationOkei;
        dest.InternationalLiteralDesignation = source.InternationalLiteralDesignation;
        dest.MeasureEntity = source.MeasureEntity.ToIdentifiableObject();
    }

    public static IMeasureUnit ToMeasureUnit(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit source)
    {
        IMeasureUnit destination = new MeasureUnit();
        destination.Map(source);
        return destination;
    }
}
