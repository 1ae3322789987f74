/*
 * Maps a wrapper structure right onto the client StructureRight model. Identity and write access
 * go through the base mappers, and then the creating-deleting, read-write and read flags are
 * copied with their matching can-change flags. GroupRightMapper reuses this Map for a group
 * right's shared flags, so fields added here also reach group rights.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IStructureRight = Welletec.Polynom.Web.Api.Client.Interfaces.IStructureRight;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class StructureRightMapper
{
    public static void Map(this IStructureRight dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureRight source)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        // Each flag is copied independently; Read is not derived from ReadWrite or
        // CreatingDeleting.
        dest.CreatingDeleting = source.CreatingDeleting;
        dest.ReadWrite = source.ReadWrite;
        dest.Read = source.Read;
        dest.CanChangeRead = source.CanChangeRead;
        dest.CanChangeCreatingDeleting = source.CanChangeCreatingDeleting;
        dest.CanChangeReadWrite = source.CanChangeReadWrite;
        // Copied as is; this mapper does not combine it with the other flags.
        dest.IsOverriddenByReferenceAdministratorRight = source.IsOverriddenByReferenceAdministratorRight;
    }

    public static IStructureRight ToStructureRight(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IStructureRight source)
    {
        StructureRight structureRight = new();
        structureRight.Map(source);
        return structureRight;
    }
}
