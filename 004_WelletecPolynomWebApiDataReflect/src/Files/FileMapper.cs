using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Files;
using Welletec.Polynom.Web.Api.Data.Models.Files;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using System.IO;
using File = Welletec.Polynom.Web.Api.Data.Models.Files.File;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Files
{
    /// <summary>
    /// Maps file metadata and its owner reference; file content is not read.
    /// </summary>
    public static class FileMapper
    {
        public static void Map(this IFile dest, Welletec.Polynom.Api.IFile? source)
        {
            if (source is null)
                return;

            dest.Map((IIdentifiableObject)source);
            dest.Map((IHaveName)source);
            dest.Map((IHaveId)source);
            dest.Map((IHaveWriteAccess)source);
            // Runs after the name is mapped because it reads dest.Name; for example "plan.dwg"
            // gives "dwg", and a name without an extension gives an empty string.
            dest.Extension = Path.GetExtension(dest.Name)?.Replace(".", "");
            dest.CreationDate = source.CreationDate;
            dest.ModificationDate = source.ModificationDate;
            dest.Size = source.Size;
            // Only the owner's identity is kept.
            dest.FilesOwner = source.FilesOwner.ToIdentifiableObject();
        }

        public static IFile? ToFile(this Welletec.Polynom.Api.IFile? source)
        {
            // A null source returns an empty File rather than null, so callers always get an
            // object.
            if (source == null)
            {
                return new File();
            }

            var dest = new File();
            dest.Map(source);
            return dest;
        }
    }
}
