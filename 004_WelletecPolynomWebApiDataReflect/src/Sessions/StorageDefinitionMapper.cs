#nullable enable
using Welletec.Polynom.Api;
using Welletec.Polynom.Web.Api.Data.Interfaces.Models.Sessions;
using Welletec.Polynom.Web.Api.Data.Models.Sessions;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Sessions;

public static class StorageDefinitionMapper
{
    /// <summary>
    /// The source is nullable here; a null session definition leaves dest with its defaults, so
    /// ToStorageDefinition never returns null.
    /// </summary>
    public static void Map(this IStorageDefinition dest, ISessionDefinition? source)
    {
        if (source is null)
        {
            return;
        }

        dest.StorageId = source.StorageId;
        dest.DisplayName = source.DisplayName;
    }

    public static IStorageDefinition ToStorageDefinition(this ISessionDefinition source)
    {
        StorageDefinition storageDefinition = new();
        storageDefinition.Map(source);
        return storageDefinition;
    }
}
