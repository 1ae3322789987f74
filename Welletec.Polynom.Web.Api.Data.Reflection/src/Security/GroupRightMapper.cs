/*
 * Converts a group right into a group structure right in three steps: identity fields, then the
 * general structure-right fields, then the IsOverridden flag. ToGroupStructureRight wraps these
 * steps around a new GroupStructureRight.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class GroupRightMapper
{
    public static void Map(this IGroupStructureRight dest, IGroupRight source)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        // The cast selects the IStructureRight overload of Map. Without it, overload resolution
        // would bind back to this method.
        dest.Map((Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureRight) source);
        dest.IsOverridden = source.IsOverridden;
    }

    public static IGroupStructureRight ToGroupStructureRight(this IGroupRight source)
    {
        GroupStructureRight structureRight = new();
        structureRight.Map(source);
        return structureRight;
    }
}
