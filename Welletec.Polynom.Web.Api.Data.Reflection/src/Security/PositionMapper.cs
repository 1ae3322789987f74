/*
 * Copies a wrapper position into the client Position model through the identity, name, id and
 * write-access base mappers. ToPosition wraps Map around a new Position, and UserMapper calls it
 * for each entry of a user's positions.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IPosition = Welletec.Polynom.Web.Api.Client.Interfaces.IPosition;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class PositionMapper
{
    public static void Map(this IPosition dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPosition source)
    {
        if (source is null)
        {
            return;
        }

        // Position has no own fields; everything comes from the four base-interface mappers.
        IdentifiableObjectMapper.Map(dest, source);
        HaveNameMapper.Map(dest, source);
        HaveIdMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
    }

    /// <summary>
    /// A null source still gives a new Position left at its defaults, never null.
    /// </summary>
    public static IPosition ToPosition(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IPosition source)
    {
        Position position = new();
        position.Map(source);
        return position;
    }
}
