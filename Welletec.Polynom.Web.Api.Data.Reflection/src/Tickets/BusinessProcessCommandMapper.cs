using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using Welletec.Polynom.Web.Api.Plugins.Contracts.Interfaces.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Tickets;

/// <summary>
/// Mapper for <see cref="IBusinessProcessCommand"/>
/// </summary>
public static class BusinessProcessCommandMapper
{
    /// <summary>
    /// Creates and maps business commands <see cref="BusinessProcessCommand"/>
    /// </summary>
    /// <param name="source">Source to map from</param>
    /// <returns> Created object of type<see cref="IBusinessProcessCommand"/></returns>
    public static IBusinessProcessCommand ToBusinessProcessCommand(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBusinessProcessCommand source)
    {
        var result = new BusinessProcessCommand();

        Map(result, source);

        return result;
    }

    /// <summary>
    /// Maps business commands to destination
    /// </summary>
    /// <param name="dest">Destination to map to</param>
    /// <param name="source">Source to map from</param>
    public static void Map(this IBusinessProcessCommand dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IBusinessProcessCommand source)
    {
        // Null source leaves dest untouched.
        if (source is null) return;

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIconMapper.Map(dest, source);
        dest.IsUserCommentNeeded = source.IsUserCommentNeeded;
    }
}
