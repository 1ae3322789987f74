/*
 * Maps a wrapper file into the client IFile. Identity, name, id and write access are copied
 * through shared mappers, then the extension is derived and the dates, size and owning object
 * reference are copied.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using System.IO;
using File = Welletec.Polynom.Web.Api.Client.Models.File;
using IFile = Welletec.Polynom.Web.Api.Client.Interfaces.IFile;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Files
{
    public static class FileMapper
    {
        public static void Map(this IFile dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFile? source)
        {
            if (source is null)
                return;

            IdentifiableObjectMapper.Map(dest, source);
            HaveNameMapper.Map(dest, source);
            HaveIdMapper.Map(dest, source);
            HaveWriteAccessMapper.Map(dest, source);
            // This reads dest.Name, so it must come after HaveNameMapper. For example,
            // "report.tar.gz" gives ".gz" and then "gz", while a name without a dot gives an empty
            // string.
            dest.Extension = Path.GetExtension(dest.Name)?.Replace(".", "");
            dest.CreationDate = source.CreationDate;
            dest.ModificationDate = source.ModificationDate;
            dest.Size = source.Size;
            dest.FilesOwner = source.FilesOwner.ToIdentifiableObject();
        }

        public static IFile? ToFile(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IFile? source)
        {
            // A null source gets an empty File, the same result Map's early return would give.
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
