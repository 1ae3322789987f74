/*
 * Produces the full measure entity view: identity, name and code, the basic unit's code, and every
 * unit converted with AllMeasureUnitMapper.
 */
using System.Linq;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;

public static class AllMeasureEntityMapper
{
    public static void Map(this IAllMeasureEntity dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity? source)
    {
        if (source is null) return;
        
        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        
        // Without a basic unit, BasicUnitCode keeps whatever dest already held; for a fresh
        // AllMeasureEntity that is its initial value.
        if (source.BasicUnit is not null)
        {
            dest.BasicUnitCode = source.BasicUnit.Code;
        }
        
        // A null Units collection likewise leaves dest.Units unchanged instead of setting an empty
        // list.
        if (source.Units is not null)
        {
            dest.Units = source.Units.Select(c => c.ToAllMeasureUnit())
                .ToList();
        }
    }
    
    public static IAllMeasureEntity ToAllMeasureEntity(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity source)
    {
        IAllMeasureEntity destination = new AllMeasureEntity();
        destination.Map(source);
        return destination;
    }
}
