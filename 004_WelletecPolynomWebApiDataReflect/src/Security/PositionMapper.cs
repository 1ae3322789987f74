#nullable enable
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security;
using Welletec.Polynom.Web.Api.Data.Models.Security;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IPosition = Welletec.Polynom.Web.Api.Data.Interfaces.Models.Security.IPosition;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class PositionMapper
{
    public static void Map(this IPosition dest, Welletec.Polynom.Api.IPosition source)
    {
        if (source is null)
        {
            return;
        }

        // Position has no own fields; everything comes from the four base-interface mappers.
        dest.Map((IIdentifiableObject) source);
        dest.Map((IHaveName) source);
        dest.Map((IHaveId) source);
        dest.Map((IHaveWriteAccess) source);
    }

    public static IPosition ToPosition(this Welletec.Polynom.Api.IPosition source)
    {
        Position position = new();
        position.Map(source);
        return position;
    }
}
