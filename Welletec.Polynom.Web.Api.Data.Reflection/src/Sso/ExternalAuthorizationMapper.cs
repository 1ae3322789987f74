/*
 * Copies a wrapper external authorization onto the client model. Identity and write-access fields
 * go through the shared mappers, followed by the URL, usage, last timestamp and sync process
 * state. ToExternalAuthorization creates a new ExternalAuthorization and fills it through Map.
 */
#nullable enable
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Client.Interfaces;
using Welletec.Polynom.Web.Api.Client.Models;
using Welletec.Polynom.Web.Api.Data.Reflection.Models.Base;
using IExternalAuthorization = Welletec.Polynom.Web.Api.Client.Interfaces.IExternalAuthorization;

namespace Welletec.Polynom.Web.Api.Data.Reflection.Models.Sso;

public static class ExternalAuthorizationMapper
{
    /// <summary>
    /// The alias points the short IExternalAuthorization name at the client interface, so the
    /// wrapper source needs its full name.
    /// </summary>
    public static void Map(this IExternalAuthorization dest, Welletec.Polynom.Wrapper.FullMdm.Interfaces.IExternalAuthorization source)
    {
        if (source is null)
        {
            return;
        }

        IdentifiableObjectMapper.Map(dest, source);
        HaveWriteAccessMapper.Map(dest, source);
        dest.Url = source.Url;
        dest.Usage = source.Usage;
        // The timestamp and sync state are copied as they are, with no conversion.
        dest.LastTimestamp = source.LastTimestamp;
        dest.SyncProcessState = source.SyncProcessState;
    }

    public static IExternalAuthorization ToExternalAuthorization(this Welletec.Polynom.Wrapper.FullMdm.Interfaces.IExternalAuthorization source)
    {
        ExternalAuthorization externalAuthorization = new();
        externalAuthorization.Map(source);
        return externalAuthorization;
    }
}
