/*
 * Maps a wrapper measure entity to the client model with identity, name, code and write access,
 * copies its Id into Uid, and adds a reference to its basic unit.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Measurement;

public static class MeasureEntityMapper
{
    public static void Map(this IMeasureEntity dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity? source)
    {
        if (source is null) return;
        
        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveCodeMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.Uid = source.Id;
        
        // When there is no basic unit, BasicUnit keeps dest's existing value instead of being
        // overwritten.
        if (source.BasicUnit is not null)
        {
            dest.BasicUnit = source.BasicUnit.ToIdentifiableObject();
        }
    }
    
    public static IMeasureEntity ToMeasureEntity(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IMeasureEntity source)
    {
        IMeasureEntity destination = new MeasureEntity();
        destination.Map(source);
        return destination;
    }
}
