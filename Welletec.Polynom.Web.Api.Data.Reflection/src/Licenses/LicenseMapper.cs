/*
 * Copies a product-data licence onto the web licence model. Map fills an existing destination, and
 * ToLicense creates a new License and fills it through Map.
 */
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Licenses;

/// <summary>
/// Maps a licence with its description, release flag and info.
/// </summary>
public static class LicenseMapper
{
    public static void Map(this ILicense dest, Welletec.Polynom.Api.ILicense? source)
    {
        // A null source leaves dest unchanged, so ToLicense then returns a License with no fields
        // set.
        if (source is null) return;
        
        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.Description = source.Description;
        dest.CanReleased = source.CanReleased;
        dest.Info = source.Info;
    }
    
    public static ILicense ToLicense(this Welletec.Polynom.Api.ILicense source)
    {
        ILicense destination = new License();
        destination.Map(source);
        return destination;
    }
}
