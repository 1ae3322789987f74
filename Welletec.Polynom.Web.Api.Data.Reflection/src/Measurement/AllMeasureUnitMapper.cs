/*
 * Fills a client measure unit in its flat form: name, code, designations, codes, and the
 * conversion factor and offset relative to the basic unit, with no identity or write-access
 * mapping.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using System.Globalization;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;

public static class AllMeasureUnitMapper
{
    public static void Map(this IAllMeasureUnit dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit? source)
    {
        if (source is null) return;
        
        HaveNameMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        dest.Designation = source.Designation;
        dest.LiteralDesignation = source.LiteralDesignation;
        dest.CodeOkei = source.CodeOkei;
        dest.IsBasic = source.IsBasic;
        // Formatted with the invariant culture, so the decimal separator is always a dot: a factor
        // of 0.001 becomes "0.001" even on a server whose culture would write "0,001".
        dest.FromBasicFactor = source.FromBasicFactor.ToString(CultureInfo.InvariantCulture);
        dest.FromBasicOffset = source.FromBasicOffset.ToString(CultureInfo.InvariantCulture);
        dest.InternationalDesignationOkei = source.InternationalDesignationOkei;
        dest.InternationalLiteralDesignation = source.InternationalLiteralDesignation;
    }
    
    public static IAllMeasureUnit ToAllMeasureUnit(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureUnit source)
    {
        IAllMeasureUnit destination = new AllMeasureUnit();
        destination.Map(source);
        return destination;
    }
}
