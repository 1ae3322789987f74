/*
 * Copies a session definition's storage id and display name onto a storage definition. Because a
 * null source leaves the destination untouched, ToStorageDefinition still returns an empty
 * StorageDefinition when given null.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using ISessionDefinition = Welletec.Polynom.Wrapper.FullMdm.Manual.SpecInterfaces.ISessionDefinition;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Sessions;

public static class StorageDefinitionMapper
{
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
