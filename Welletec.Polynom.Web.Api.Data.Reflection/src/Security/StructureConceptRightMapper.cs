/*
 * Maps a wrapper concept structure right onto the client ConceptStructureRight model. It copies
 * the override flag, the read and read-write rights, and whether each of them can be changed.
 * ToConceptStructureRight creates the model and fills it through Map.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Security;

public static class StructureConceptRightMapper
{
    /// <summary>
    /// A null source returns at once and leaves every flag on dest as it was. Nothing checks Read
    /// against ReadWrite; each flag is copied on its own.
    /// </summary>
    public static void Map(this IConceptStructureRight dest, IStructureConceptRight source)
    {
        if (source is null)
        {
            return;
        }

        // Unlike the structure-right mapper, there is no creating-deleting flag here; a concept
        // right carries only read and read-write.
        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.IsOverridden = source.IsOverridden;
        dest.ReadWrite = source.ReadWrite;
        dest.Read = source.Read;
        dest.CanChangeRead = source.CanChangeRead;
        dest.CanChangeReadWrite = source.CanChangeReadWrite;
    }

    public static IConceptStructureRight ToConceptStructureRight(this IStructureConceptRight source)
    {
        ConceptStructureRight structureConceptRight = new();
        structureConceptRight.Map(source);
        return structureConceptRight;
    }
}
